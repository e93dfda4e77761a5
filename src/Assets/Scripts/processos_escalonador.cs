/*
 * Process block with a small state machine shown by its sprite: 0 idle (celeste), 1 ready
 * (amarelo), 2 running on the cpu (verde), and 3 and 4 as blinking alerts. Clicks move it between
 * states and claim or free the cpu's processando flag. Random draws on clock expiries push idle
 * blocks to 3 and running ones to 4. While running, it shrinks toward height 1 and scores a point
 * per step, then frees the cpu and destroys itself.
 */
using UnityEngine;

public class processos_escalonador : MonoBehaviour
{
    public float tamanho;
    public float velocidade;
    float vel_atual;
    public float aumento=0.001f;
    public int estado=0;
    int piscar;
    int rang=50;
    public Sprite verde;
    public Sprite amarelo;
    public Sprite celeste;
    public Sprite vermelho;

    public GameObject cpu;
    public GameObject clock;
    public GameObject clock2;
    public GameObject som_bloquear;
    SpriteRenderer spr;

    public bool tutorial;

    void OnMouseDown()
    {
        // Only one process may run at a time: the cpu must be free to go from 1 to 2, and leaving
        // 2 or 4 clears processando.
        if(estado==1 && cpu.GetComponent<cpu_escalonador>().processando==false)
        {
            estado=2;
            cpu.GetComponent<cpu_escalonador>().processando=true;
        }
        else if(estado==2)
        {
            estado=1;
            cpu.GetComponent<cpu_escalonador>().processando=false;
            // Pausing drops the speed back to its base, so any acceleration built up while running
            // is lost.
            vel_atual=velocidade;
        }
        else if(estado==3)
            estado=1;
        else if (estado==4)
        {
            estado=0;
            cpu.GetComponent<cpu_escalonador>().processando=false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Random.Range(0,2) yields 0 or 1, so outside the tutorial half the spawns start idle and
        // the rest keep the prefab's estado.
        if(Random.Range(0,2)==1 && !tutorial)
            estado=0;
        // Scales aumento by 1 + r/1000, with r from 0 to 9999, so the default 0.001 becomes
        // anything from 0.001 to about 0.011.
        aumento=aumento+Random.Range(0,10000)*aumento/1000;//geração de uma pequena probabilidade de ficar mais tempo desocupado (uma forma de gerar intervalos de tempo não lineares
        vel_atual=velocidade;
        transform.localScale=new Vector3(1f, tamanho, 1);
        spr=GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!cpu.GetComponent<cpu_escalonador>().dead)
        {
            if(estado==0)
            {   
                if(clock.GetComponent<clock>().checar_count())
                    if(Random.Range(0,rang)==1)
                        estado=3;
            }
            else if(estado==2 && !tutorial)
            {   
                if(clock2.GetComponent<clock>().checar_count())
                    if(Random.Range(0,rang)==1)
                    {
                        estado=4;
                        som_bloquear.GetComponent<AudioSource>().Play();
                    }
            }

            if(tamanho>1)
            {
                if(estado==2)
                {
                    if(!cpu.GetComponent<cpu_escalonador>().dead)
                        gameObject.GetComponent<AudioSource>().mute=false;
                    else
                        gameObject.GetComponent<AudioSource>().mute=true;
                    gameObject.GetComponent<AudioSource>().Play();
                    if(clock.GetComponent<clock>().checar_count())
                    {
                        // Height falls by ten times the current speed each step, e.g. tamanho 5
                        // with speed 0.05 becomes 4.5, and the speed then grows by aumento.
                        tamanho=tamanho-(vel_atual*10);
                        vel_atual+=aumento;
                        transform.localScale=new Vector3(1,tamanho,1);
                        cpu.GetComponent<cpu_escalonador>().placar.GetComponent<placar>().pontuacao++;
                    }
                }
                else
                    gameObject.GetComponent<AudioSource>().mute=true;

            }
            else
            {
                // Reached only while the cpu is alive; the block releases the cpu, plays the
                // scoreboard's sound and removes itself.
                cpu.GetComponent<cpu_escalonador>().processando=false;
                cpu.GetComponent<cpu_escalonador>().placar.GetComponent<AudioSource>().Play();
                Destroy(gameObject);
            }
        }
        
        switch(estado)
        {
            case 0:
                spr.sprite=celeste;
                break;
            case 1:
                spr.sprite=amarelo;
                break;
            case 2:
                spr.sprite=verde;
                break;
            case 3:
                // Blinking: when piscar is 0 the sprite swaps and piscar becomes 1, and the next
                // clock expiry returns it to 0, so the sprite flips once per expiry.
                if(piscar==0)
                {
                    if(spr.sprite==celeste)
                        spr.sprite=amarelo;
                    else
                        spr.sprite=celeste;
                    piscar=1;
                }
                else if(clock.GetComponent<clock>().checar_count())
                {
                    if(piscar>0)
                        piscar--;
                }
                break;
            case 4:
                if(piscar==0)
                {
                    if(spr.sprite==verde)
                        spr.sprite=vermelho;
                    else
                        spr.sprite=verde;
                    piscar=1;
                }
                else if(clock.GetComponent<clock>().checar_count())
                {
                    if(piscar>0)
                        piscar--;
                }
                break;
        }
    }
}
