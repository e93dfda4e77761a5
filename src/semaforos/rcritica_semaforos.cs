/*
 * Counts the free slots of a critical region in sem: each entering thread takes one, and a thread
 * or player leaving gives one back. The player's own slot is taken in player_semaforos.
 */
using UnityEngine;

public class rcritica_semaforos : MonoBehaviour
{
    public int sem;

    public bool violado;
    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.CompareTag("threads"))
        {
            gameObject.GetComponent<AudioSource>().volume = 0.2f;
            gameObject.GetComponent<AudioSource>().Play();
            // A thread admitted while a slot is free is marked as inside, which lets it pass the
            // region's own block.
            if(sem > 0)
            {
                col.GetComponent<threads_semaforos>().na_regiao = true;
            }
            sem--;
}
        if (col.gameObject.CompareTag("player"))
        {
            gameObject.GetComponent<AudioSource>().volume = 1f;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {

        if (col.gameObject.CompareTag("threads") || col.gameObject.CompareTag("player"))
        {
            sem++;

        }
    }
}
