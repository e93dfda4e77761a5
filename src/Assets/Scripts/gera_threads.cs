using UnityEngine;

public class gera_threads : MonoBehaviour
{
    public int dir;
    public int intensidade;
    public int vida;
    public int suporte=1;
    public int modo;
    //dificuldade
    public int valor_count;//contagem do tempo que se espera para executar outra ação    *diminuir* = *aumentar* a dificuldade
    public int aumento;//qual valor se soma a cada onda na intensidade 1 => 1/intensidade + aumento/intênsidade + 2aumento/intensidade ...       *aumentar* mais difícil
    public int desconto_vida;//o quanto a vida diminui a cada onda	*diminuir* = *aumentar* a dificuldade
    /// <summary>
    /// Counts every object tagged threads in the scene.
    /// </summary>
    int conta_threads()
    {
        int cont=0;
        GameObject[] threads_outras=GameObject.FindGameObjectsWithTag("threads");
        foreach(GameObject threads in threads_outras)
            cont++;
        
        return cont;
    }

    /// <summary>
    /// Every generator counts each launch by any generator. Its intensidade drops by aumento while
    /// it stays above aumento+1, which raises later launch odds.
    /// </summary>
    void soma_lancados()
    {
        GameObject[] geradores=GameObject.FindGameObjectsWithTag("gera_threads");
        foreach(GameObject gerador in geradores)
        {
            gerador.GetComponent<gera_threads>().lancados++;
            if(gerador.GetComponent<gera_threads>().intensidade>gerador.GetComponent<gera_threads>().aumento+1)
                gerador.GetComponent<gera_threads>().intensidade-=gerador.GetComponent<gera_threads>().aumento;
        }
    }
    
    public int lancados;
    public GameObject threads;
    public GameObject rcritica;
    public GameObject clock;
    public float vel;
    public float aumento_vel;
    public bool proibido_gerar;
    private GameObject ponteiro;
    public bool tutorial;
    // Start is called before the first frame update
    void Start()
    {
        clock.GetComponent<clock>().configurar_count(valor_count);//configurar de quanto em quanto tempo será criada uma thread
    }

    // Update is called once per frame
    void Update()
    {
        if(clock.GetComponent<clock>().checar_count())
            if(!proibido_gerar)//permite o lançamento deste item caso não exista nenhum outro thread na mesma posição deste item
            {
                // Random.Range excludes its max, so the roll hits 1 in intensidade. Outside the
                // tutorial it also launches while live threads are at most lancados/suporte, in
                // integer division: e.g. 7/2 = 3.
                if(Random.Range(0,intensidade)==1 || intensidade==1 || (!tutorial && conta_threads()<=lancados/suporte))
                {
                    // Blocks this generator until the thread reaches the region, where
                    // threads_comunicacao clears the flag.
                    proibido_gerar=true;
                    ponteiro=Instantiate(threads, transform.position, Quaternion.identity);
                    ponteiro.GetComponent<threads_comunicacao>().rcritica=rcritica;
                    ponteiro.GetComponent<threads_comunicacao>().gerador=gameObject;
                    ponteiro.GetComponent<threads_comunicacao>().dir=dir;
                    ponteiro.GetComponent<threads_comunicacao>().vel=vel;
                    ponteiro.GetComponent<threads_comunicacao>().vida_max=vida;
                    ponteiro.GetComponent<threads_comunicacao>().modo=modo;
                    soma_lancados();
                    vel+=aumento_vel;
                    // Example: vida 30 and desconto 5 give 25, 20, 15, then stop, since 15 is not
                    // above 15.
                    if(vida > desconto_vida+10)
                        vida-=desconto_vida;
                }
            }
    }
}
