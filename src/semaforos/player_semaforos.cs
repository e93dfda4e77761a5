/*
 * Controls the player, who carries a memory value from a pickup to a memory cell. Movement comes
 * from axis input overridden by the joystick or the direction flags. On each clock tick the sprite
 * blinks the carried color and footstep audio follows motion. Entering a critical region takes a
 * semaphore slot and loses the round when none is left. Depositing into a cell adds score from the
 * current timer, then starts a new timer and a new pickup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class player_semaforos : MonoBehaviour
{
    Rigidbody2D rigid;
    float speed = 3;
    /// <summary>
    /// Speed given to each new timer; it grows by 0.05 per deposit, e.g. 0.5, then 0.55, then 0.6.
    /// </summary>
    float timerspeed = 0.5f;

    public int memoria;
    public GameObject placar;
    public GameObject obj_dado;
    public GameObject timer;
    public GameObject ponteiro;
    public GameObject clock;
    public GameObject som_dado;
    public GameObject som_memoria;
    public GameObject joystick;
    
    SpriteRenderer spr;

    public bool checkpoint;
    public bool tutorial;
    public bool morto;

    public bool cima;
    public bool direita;
    public bool baixo;
    public bool esquerda;

    public Sprite branco;
    public Sprite celeste;
    public Sprite verde;
    public Sprite amarelo;
    public Sprite laranja;
    public Sprite vermelho;
    public Sprite vinho;
    public Sprite marrom;
    public Sprite preto;
    /// <summary>
    /// Destroys every object carrying the given tag.
    /// </summary>
    void esconder(string str)
    {
        GameObject[] lista_mems = GameObject.FindGameObjectsWithTag(str);

        foreach (GameObject mem in lista_mems)
        {
            Destroy(mem);
        }
    }
    void Start()
    {
        if (!tutorial)
        {
            // The timer instance is kept in ponteiro so it can be destroyed on defeat or replaced
            // after a deposit.
            ponteiro = Instantiate(timer);
            ponteiro.GetComponent<timer_semaforos>().player = this.gameObject;
            ponteiro.GetComponent<timer_semaforos>().placar = this.placar;
        }
        rigid = gameObject.GetComponent<Rigidbody2D>();
        spr = this.GetComponent<SpriteRenderer>();
    }
    void Update()
    {
        if (clock.GetComponent<clock>().checar_count())
        {
            // When memoria is 0 both branches show branco, so an empty-handed player does not
            // blink.
            if (spr.sprite == branco)
            {
                if (memoria == 0)
                {
                    spr.sprite = branco;
                }
                else if (memoria == 1)
                {
                    spr.sprite = celeste;
                }
                else if (memoria == 2)
                {
                    spr.sprite = verde;
                }
                else if (memoria == 3)
                {
                    spr.sprite = amarelo;
                }
                else if (memoria == 4)
                {
                    spr.sprite = laranja;
                }
                else if (memoria == 5)
                {
                    spr.sprite = vermelho;
                }
                else if (memoria == 6)
                {
                    spr.sprite = vinho;
                }
                else if (memoria == 7)
                {
                    spr.sprite = marrom;
                }
                else
                {
                    spr.sprite = preto;
                }
            }
            else
            {
                spr.sprite = branco;
            }
            // Footsteps are restarted only on clock ticks and stay muted after defeat.
            if (rigid.velocity != new Vector2(0, 0) && !this.placar.GetComponent<placar>().derrota)
            {
                gameObject.GetComponent<AudioSource>().mute = false;
                gameObject.GetComponent<AudioSource>().Play();
            }
            else
            {
                gameObject.GetComponent<AudioSource>().mute = true;
            }
        }
        if (morto)
        {
            rigid.velocity = new Vector2(0, 0);
            return;
        }
        else
        {
            rigid.velocity = new Vector2(speed * Input.GetAxis("Horizontal"), speed * Input.GetAxis("Vertical"));
        }
        // These checks run after axis input and each overrides one axis; since down is checked
        // after up and right after left, down and right win when both are held.
        if (joystick.GetComponent<joystick>().cima || cima)
        {
            rigid.velocity = new Vector2(rigid.velocity.x, speed);
        }
        if (joystick.GetComponent<joystick>().baixo || baixo)
        {
            rigid.velocity = new Vector2(rigid.velocity.x, -speed);
        }
        if (joystick.GetComponent<joystick>().esquerda || esquerda)
        {
            rigid.velocity = new Vector2(-speed, rigid.velocity.y);
        }
        if (joystick.GetComponent<joystick>().direita || direita)
        {
            rigid.velocity = new Vector2(speed, rigid.velocity.y);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("rcritica"))
        {
            // Each entry takes one slot, and rcritica_semaforos gives it back on exit. Going below
            // 0 means the region was already full, e.g. sem 1, a thread enters making 0, then the
            // player enters making -1.
            col.GetComponent<rcritica_semaforos>().sem--;
            if(col.GetComponent<rcritica_semaforos>().sem < 0)
            {
                if (!tutorial)
                {
                    placar.GetComponent<placar>().derrota = true;
                    Destroy(ponteiro);
                    morto = true;
                    // violado makes threads overlapping the region stop.
                    col.GetComponent<rcritica_semaforos>().violado = true;
                }
                else
                {
                    // The tutorial resets the player's position instead of ending the round.
                    transform.position = new Vector3(-11, -3, 0);
                }

            }
        }
        if (col.gameObject.CompareTag("mem"))
        {
            // A deposit needs a carried value, a live player and a sum of at most 8: carrying 3
            // into a cell holding 4 gives 7, while carrying 5 into 4 is refused.
            if (memoria != 0 && !morto && col.GetComponent<mem_semaforos>().memoria + memoria <= 8)
            {
                som_dado.GetComponent<AudioSource>().Play();
                placar.GetComponent<AudioSource>().Play();
                // Points come from the timer being replaced, so faster deposits score more.
                placar.GetComponent<placar>().pontuacao += ponteiro.GetComponent<timer_semaforos>().pontos;
                col.GetComponent<mem_semaforos>().memoria += memoria;
                memoria = 0;
                timerspeed += 0.05f;
                Destroy(ponteiro);
                Instantiate(obj_dado);
                ponteiro = Instantiate(timer);
                ponteiro.GetComponent<timer_semaforos>().player = this.gameObject;
                ponteiro.GetComponent<timer_semaforos>().placar = this.placar;
                ponteiro.GetComponent<timer_semaforos>().speed = timerspeed;
            }
        }
        if (col.gameObject.CompareTag("dado"))
        {
            som_dado.GetComponent<AudioSource>().Play();
            // Only an empty-handed player takes a pickup, which is then destroyed; the sound plays
            // either way.
            if (memoria == 0){
                memoria = col.GetComponent<dado_semaforos>().memoria;
                Destroy(col.gameObject);
            }
        }
        if (col.gameObject.CompareTag("checkpoint"))
        {
            checkpoint = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("checkpoint"))
        {
            checkpoint = false;
        }
    }
}
