/*
 * Timer zone that punishes keeping processes in it. Objects tagged processos entering or leaving
 * adjust dentro. While dentro is above zero, tempo counts down one step per expiry of the clock's
 * count; once the zone is empty, tempo refills to tempo_max and every programas-tagged spawner may
 * launch again. The thresholds alerta_azul and alerta_vermelho choose the sprite and sound and
 * decide whether processes inside get flagged. Reaching zero marks defeat on the scoreboard and
 * stops the cpu.
 */
using UnityEngine;

public class limite_escalonador : MonoBehaviour
{
    public Sprite azul;
    public Sprite vermelho;
    public Sprite preto;
    SpriteRenderer spr;
    public int tempo;
    public int tempo_max = 500;
    public int tempo_min =250;
    public int penalizacao=50;
    public int dentro=0;
    public int alerta_azul=375;
    public int alerta_vermelho=250;
    public GameObject cpu;
    public GameObject clock;
    public bool tutorial;
    bool contato=false;
    bool libera_colider=false;
    public bool dead=false;
    public bool proibir_lancamento=false;
    public bool penalizar=false;
    // Start is called before the first frame update
    void Start()
    {
        // The red phase always starts at tempo_min, overriding any inspector value of
        // alerta_vermelho.
        alerta_vermelho=tempo_min;
        tempo=tempo_max;
        spr=GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!dead)
        {
            if(dentro>0)
            {
                // In the tutorial tempo stops at 1, so the zone can never reach zero there.
                if((tempo>1 || !tutorial)  && clock.GetComponent<clock>().checar_count())
                    tempo--;
            }
            else
            {
                spr.sprite=azul;
                tempo=tempo_max;
                penalizar=false;
                if(proibir_lancamento && dentro==0)
                {
                    GameObject[] programas=GameObject.FindGameObjectsWithTag("programas");
                    foreach(GameObject programa in programas)
                        programa.GetComponent<programa_escalonador>().pode_lancar=true;
                
                    proibir_lancamento=false;
                }
            }

            // Above alerta_azul nothing happens yet; if tempo_max has been cut below alerta_azul,
            // e.g. to 350, a refill already lands in the flagging phase.
            if(tempo>alerta_azul)
            {
                libera_colider=false;
                gameObject.GetComponent<AudioSource>().mute=true;
            }
            else if(tempo>alerta_vermelho)
            {
                libera_colider=true;
                spr.sprite=azul;
                gameObject.GetComponent<AudioSource>().mute=true;
            }
            else if(tempo>0)
            {
                libera_colider=true;
                spr.sprite=vermelho;
                // The penalty applies once per stay: with the defaults 500, 50 and 250, successive
                // red phases lower tempo_max to 450, then 400, down to the 250 floor.
                if(!penalizar)
                {
                    tempo_max=tempo_max-penalizacao;
                    if(tempo_max<tempo_min)
                        tempo_max=tempo_min;
                    penalizar=true;
                }
                gameObject.GetComponent<AudioSource>().mute=false;
            }
            else
            {
                spr.sprite=preto;
                dead=true;
                cpu.GetComponent<cpu_escalonador>().placar.GetComponent<placar>().derrota=true;
                gameObject.GetComponent<AudioSource>().mute=true;
                cpu.GetComponent<cpu_escalonador>().dead=true;//teria sido melhor fazer uma instância de cpus adicionais para este estar como destino

            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("processos") && !dead)
        {
            dentro++;
            // Only the first entry blocks launching; later entries just add to dentro.
            if(!proibir_lancamento)
            {
                proibir_lancamento=true;
                GameObject[] programas=GameObject.FindGameObjectsWithTag("programas");
                foreach(GameObject programa in programas)
                    programa.GetComponent<programa_escalonador>().pode_lancar=false;
            }
        }

    }

    void OnTriggerStay2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("processos") && !dead)
            if(libera_colider)
                if (col.gameObject.GetComponent<processos_escalonador>().estado==0)
                    col.gameObject.GetComponent<processos_escalonador>().estado=3;
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("processos") && !dead)
        {
            dentro--;
        }
    }
}
