/*
 * Spawner of process blocks. On each expiry of its clock's count, while pode_lancar is set, it
 * spawns one with a 1 in intensidade chance if the live process count is at most lancados/suporte.
 * When no process exists, it always spawns. soma_lancados then updates every programas-tagged
 * spawner and raises difficulty from time to time.
 */
using UnityEngine;

public class programa_escalonador : MonoBehaviour
{
    public int intensidade;
    public int suporte=1;
    public int aumento;
    public int aumento_processo;
    public int lancados;
    public int tamanho_max;
    public int tempo_para_aumentar;
    public int tempo_para_aumentar_max = 10;
    public bool pode_lancar=true;

    int conta_processos()
    {
        int cont=0;
        GameObject[] process=GameObject.FindGameObjectsWithTag("processos");
        foreach(GameObject processo in process)
            cont++;
        
        return cont;
    }

    void soma_lancados()
    {
        GameObject[] programas=GameObject.FindGameObjectsWithTag("programas");
        foreach(GameObject programa in programas)
        {
            programa.GetComponent<programa_escalonador>().lancados++;
            // Every tempo_para_aumentar_max+1 calls a spawner steps up: intensidade drops by
            // aumento while above aumento+1 (e.g. 10 with aumento 3 goes to 7, then 4, then
            // stays), and every aumento_processo+1 steps tamanho_max grows by one, up to 10.
            if(programa.GetComponent<programa_escalonador>().tempo_para_aumentar<=0)
            {
                // The reload uses the calling spawner's tempo_para_aumentar_max for every target.
                programa.GetComponent<programa_escalonador>().tempo_para_aumentar=tempo_para_aumentar_max;
                if(programa.GetComponent<programa_escalonador>().intensidade > programa.GetComponent<programa_escalonador>().aumento+1)
                    programa.GetComponent<programa_escalonador>().intensidade-=programa.GetComponent<programa_escalonador>().aumento;
                if(programa.GetComponent<programa_escalonador>().aumentar_processo < programa.GetComponent<programa_escalonador>().aumento_processo)
                    programa.GetComponent<programa_escalonador>().aumentar_processo++;
                else
                    if(programa.GetComponent<programa_escalonador>().tamanho_max<10)
                    {
                        programa.GetComponent<programa_escalonador>().aumentar_processo=0;
                        programa.GetComponent<programa_escalonador>().tamanho_max++;
                    }
            }
            else
                programa.GetComponent<programa_escalonador>().tempo_para_aumentar--;
        }
    }
    

    public GameObject processo;
    public GameObject cpu;
    public GameObject clock;

    GameObject ponteiro;
    int aumentar_processo;
    // Start is called before the first frame update
    void Start()
    {
        tempo_para_aumentar=tempo_para_aumentar_max;
    }

    // Update is called once per frame
    void Update()
    {
        if(clock.GetComponent<clock>().checar_count())
            if(pode_lancar)
                if((Random.Range(0,intensidade)==1 && conta_processos()<=lancados/suporte) || (conta_processos()==0))//a menos que seja o primeiro processo a ser lançado, só irá lançar caso a chance seja alcançada
                {
                    ponteiro=Instantiate(processo, transform.position, Quaternion.identity);
                    ponteiro.GetComponent<processos_escalonador>().cpu=cpu;
                    // Integer Random.Range excludes its upper bound, so sizes run from 2 to
                    // tamanho_max-1.
                    ponteiro.GetComponent<processos_escalonador>().tamanho=Random.Range(2,tamanho_max);
                    lancados++;
                    soma_lancados();
                }
    }
}
