/*
 * A memory cell that starts with a random value, shows it as a color, and scrolls downward while
 * the player stands on the checkpoint and holds space or the on-screen button. Passing a warp
 * trigger moves it back up and sometimes empties it. player_semaforos adds its carried value into
 * memoria.
 */
using UnityEngine;

public class mem_semaforos : MonoBehaviour
{
    Rigidbody2D rigid;
    float speed = 1;
    public int memoria;
    public GameObject player;
    public GameObject botao_mem;

    public Sprite branco;
    public Sprite celeste;
    public Sprite verde;
    public Sprite amarelo;
    public Sprite laranja;
    public Sprite marrom;
    public Sprite vermelho;
    public Sprite vinho;
    public Sprite preto;

    public bool tutorial;

    SpriteRenderer spr;

    void Start()
    {
        // Integer Random.Range excludes 4, so a new cell holds 0 to 3.
        this.memoria = Random.Range(0, 4);
        rigid = gameObject.GetComponent<Rigidbody2D>();
        spr = this.GetComponent<SpriteRenderer>();
        // Values 0 to 7 each have their own sprite; anything above 7, such as 8, the largest sum
        // the player allows, shows preto.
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
        else if(memoria == 5)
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
    void Update()
    {
        // The button turns blue as a hint while the player is on the checkpoint and white
        // otherwise, but its color is left alone while it is being clicked.
        if (player.GetComponent<player_semaforos>().checkpoint)
        {
            if (!botao_mem.GetComponent<botao_clique>().clique)
            {
                botao_mem.GetComponent<botao_clique>().spr.color = Color.blue;
            }
        }
        else
        {
            if (!botao_mem.GetComponent<botao_clique>().clique)
            {
                botao_mem.GetComponent<botao_clique>().spr.color = Color.white;
            }
        }
        // Repeated every frame because the player changes memoria when depositing.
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
        if (!tutorial)
        {
            if (Input.GetKey("space") || botao_mem.GetComponent<botao_clique>().clique)
            {
                if (player.GetComponent<player_semaforos>().checkpoint)
                {
                    // Returns early so the stop and mute below are skipped while scrolling.
                    rigid.velocity = new Vector2(0, -speed);
                    player.GetComponent<player_semaforos>().som_memoria.GetComponent<AudioSource>().mute = false;
                    return;
                }
            }
            rigid.velocity = new Vector2(0, 0);
            player.GetComponent<player_semaforos>().som_memoria.GetComponent<AudioSource>().mute = true;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("warp"))
        {
            // One pass in ten clears the cell to 0 before the cell is moved 11 units up.
            if(Random.Range(0, 10) == 0)
            {
                memoria = 0;
            }
            transform.position = transform.position + new Vector3(0, 11, 0);
        }
    }
}
