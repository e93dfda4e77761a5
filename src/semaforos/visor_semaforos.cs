/*
 * A sensor on one side of a thread, facing dir. It counts overlapping walls and checkpoints in
 * paredes and adds to the thread's pedir_decisao when a wall touches while the thread heads this
 * way, or when the last wall leaves.
 */
using UnityEngine;

public class visor_semaforos : MonoBehaviour
{
    public int dir;
    public int paredes;
    public GameObject thread;

    public bool bloqueado;

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.CompareTag("collider") || col.gameObject.CompareTag("checkpoint"))
        {
            paredes += 1;
            if (thread.GetComponent<threads_semaforos>().dir == dir)
            {
                thread.GetComponent<threads_semaforos>().pedir_decisao += 1;
            }
        }
    }
    void OnTriggerStay2D(Collider2D col)
    {

        if (col.gameObject.CompareTag("collider") || col.gameObject.CompareTag("checkpoint"))
        {
            bloqueado = true;
            if (thread.GetComponent<threads_semaforos>().dir == dir)
            {
                thread.GetComponent<threads_semaforos>().pedir_decisao += 1;
            }
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {

        if (col.gameObject.CompareTag("collider") || col.gameObject.CompareTag("checkpoint"))
        {
            // bloqueado clears on any exit, even while paredes still counts another overlap.
            bloqueado = false;
            paredes -= 1;
            if(paredes == 0)
            {
                thread.GetComponent<threads_semaforos>().pedir_decisao += 1;
            }

        }
    }
}
