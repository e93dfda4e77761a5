/*
 * Spins its object one degree about z on each expiry of the clock's count, only while processando
 * is true and dead is false; rotacao wraps from 359 back to 0.
 */
using UnityEngine;

public class cpu_escalonador : MonoBehaviour
{
    public int rotacao;
    public int pontuacao;
    public GameObject placar;
    public GameObject clock;
    public bool processando=false;
    public bool dead=false;

    // Update is called once per frame
    void Update()
    {
        if(processando && !dead)
            if(clock.GetComponent<clock>().checar_count())
            {
                if(rotacao==359)
                    rotacao=0;
                    else
                        rotacao++;

                transform.rotation=Quaternion.Euler (0, 0, rotacao);
            }
    }
}
