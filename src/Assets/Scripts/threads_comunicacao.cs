/*
 * Moving thread that heads for the critical region. Start sets its life and launches it along dir.
 * It loses one vida per expiry of the clock's count while stopped, and its sprite and pontos show
 * how much vida remains. In modo 0 clicks stop and restart it, in modo 1 it waits near the origin
 * while the region's varlock is set, and in modo 2 it waits there until the region's dir matches
 * its own. Running out of vida ends the game through the region's scoreboard.
 */
using UnityEngine;

public class threads_comunicacao : MonoBehaviour
{
    public float vel;
    public int dir;
    public int vida_max;
    public int modo;
    public int pontos;
    public Rigidbody2D rigid;
    public bool dead=false;
    public bool na_regiao=false;
    public bool tutorial;

    public GameObject gameover;
    public GameObject gerador;
    public GameObject rcritica;
    public GameObject clock;
    public GameObject som_prioridade;
    public GameObject som_troca;
    public Sprite branco;
    public Sprite amarelo;
    public Sprite laranja;
    public Sprite vermelho;
    public Sprite vinho;
    public Sprite marrom;
    public Sprite preto;

    Sprite anterior;
    SpriteRenderer spr;
    int vida;

    bool wake=true;

    public void decidir_vel()
    {
    //decide se é para ligar o thread e a direção que ele deve seguir
        gameObject.GetComponent<AudioSource>().mute=false;
        // dir picks one of eight directions, with y pointing up: 0 up, 1 up-right, 2 right, 3
        // down-right, 4 down, -3 down-left, -2 left, and any other value up-left; diagonals move
        // at vel on both axes.
        switch (dir)
        {
            case 0:
                rigid.velocity=new Vector2(0,vel);
                break;
            case 1:
                rigid.velocity=new Vector2(vel,vel);
                break;
            case 2:
                rigid.velocity=new Vector2(vel,0);
                break;
            case 3:
                rigid.velocity=new Vector2(vel,-vel);
                break;
            case 4:
                rigid.velocity=new Vector2(0,-vel);
                break;
            case -3:
                rigid.velocity=new Vector2(-vel,-vel);
                break;
            case -2:
                rigid.velocity=new Vector2(-vel,0);
                break;
            default:
                rigid.velocity=new Vector2(-vel,vel);
                break;
        }
    }
    void OnMouseDown()
    {
        // Clicks do nothing once the thread is inside the region.
        if(modo==0 && !na_regiao)
        {
            som_troca.GetComponent<AudioSource>().Play();
            if(wake==true)
            {
                wake=false;
                rigid.velocity=new Vector2(0,0);
                gameObject.GetComponent<AudioSource>().mute=true;
            }
            else
            {
                wake=true;
                decidir_vel();
            }
        }
    }
    
    bool ativar;
    bool liberar;

    // Start is called before the first frame update
    void Start()
    {
        anterior=branco;
        vida=vida_max;
        spr=GetComponent<SpriteRenderer>();
        rigid=gameObject.GetComponent<Rigidbody2D>();
        decidir_vel();
    }

    // Update is called once per frame
    void Update()
    {
        // Any sprite change, meaning a step down in priority colour, plays som_prioridade once.
        if(anterior!=spr.sprite)
        {
            som_prioridade.GetComponent<AudioSource>().Play();
            anterior=spr.sprite;
        }

        // On first reaching the region it lets its spawner launch again, once only because of
        // liberar.
        if(na_regiao && !liberar)
        {
            gerador.GetComponent<gera_threads>().proibido_gerar=false;
            liberar=true;
        }

        // checar_clock is true once per wave flip, so a released modo 1 thread restarts with a 1
        // in 10 chance per flip rather than right away; if several threads share the clock, only
        // the first caller sees each flip.
        if(ativar && clock.GetComponent<clock>().checar_clock())
            if(Random.Range(0,10)==1)
        {
            decidir_vel();
            ativar=false;
        }

        if(modo==1)
        {
            if(rcritica.GetComponent<rcritica_comunicacao>().varlock==true && !na_regiao)
            {
                // Waiting applies only within radius 2 of the world origin, or below y 2 in the
                // tutorial.
                if(Mathf.Pow(transform.position.x,2)+Mathf.Pow(transform.position.y,2)<4 ||(tutorial && transform.position.y<2) )
                {
                    wake=false;	
                    rigid.velocity=new Vector2(0,0);
                    gameObject.GetComponent<AudioSource>().mute=true;
                }
            }

            if(rcritica.GetComponent<rcritica_comunicacao>().varlock==false && !na_regiao)
            {
                wake=true;
                ativar=true;
            }
        }
        else if(modo==2)
        {
            if(dir!= rcritica.GetComponent<rcritica_comunicacao>().dir && !na_regiao)
            {
                if(Mathf.Pow(transform.position.x,2)+Mathf.Pow(transform.position.y,2)<4 ||(tutorial && transform.position.y<2) )
                {
                    wake=false;	
                    rigid.velocity=new Vector2(0,0);
                    gameObject.GetComponent<AudioSource>().mute=true;
                }
            }

            if(dir== rcritica.GetComponent<rcritica_comunicacao>().dir&& !na_regiao)
            {
                wake=true;
                decidir_vel();
            }
        }
        
        // Bands use integer division against vida_max/7: with vida_max 70 the cut is 10, so vida
        // up to 10 is marrom (5 points), up to 21 vinho, up to 32 vermelho, up to 43 laranja, up
        // to 54 amarelo, and above that branco (50 points).
        if(vida<=0)
            spr.sprite=preto;
        else if(vida<=vida_max/7)
        {    
            spr.sprite=marrom;
            pontos=5;
        }
        else if((vida/2)<=vida_max/7)
        {
            spr.sprite=vinho;
            pontos=10;
        }
        else if((vida/3)<=vida_max/7)
        {
            spr.sprite=vermelho;
            pontos=15;
        }
        else if((vida/4)<=vida_max/7)
        {
            spr.sprite=laranja;
            pontos=20;
        }
        else if((vida/5)<=vida_max/7)
        {
            spr.sprite=amarelo;
            pontos=25;
        }
        else
        {
            spr.sprite=branco;
            pontos=50;
        }

        // A stopped thread loses one vida per expiry of the clock's count; in the tutorial vida
        // never falls below 1.
        if(!wake)
            if(clock.GetComponent<clock>().checar_count())
                if(vida>1 || !tutorial)
                    vida--;

        // dead guards this block, so defeat is reported only once.
        if(vida<=0 && !dead)
        {
            dead=true;
            rcritica.GetComponent<rcritica_comunicacao>().dead=true;
            rcritica.GetComponent<rcritica_comunicacao>().placar.GetComponent<placar>().derrota=true;
        }
    }
}
