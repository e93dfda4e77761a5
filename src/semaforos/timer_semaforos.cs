/*
 * Slides left at speed and holds the score for the current deposit: pontos starts at 200 and loses
 * 1 every 21 frames, down to a floor of 1. Reaching a timeover trigger ends the round and stops
 * the player.
 */
using UnityEngine;

public class timer_semaforos : MonoBehaviour
{
    private Rigidbody2D rigid;
    public float speed = 0.5f;
    public GameObject player;
    public GameObject placar;
    int pontuar = 20;
    public int pontos;
    // Start is called before the first frame update
    void Start()
    {
        pontos = 200;
        rigid = gameObject.GetComponent<Rigidbody2D>();
        rigid.velocity = new Vector2(-speed, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // pontuar counts 20 frames down to 0; the next frame spends a point and resets it.
        if (pontuar > 0)
        {
            pontuar--;
        }
        else
        {
            if(pontos > 1)
            {
                pontos--;
            }
            pontuar = 20;
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("timeover"))
        {
            placar.GetComponent<placar>().derrota = true;
            player.GetComponent<player_semaforos>().morto = true;
            Destroy(this.gameObject);
        }
    }
}
