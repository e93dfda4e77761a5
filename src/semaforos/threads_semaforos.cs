/*
 * Moves a thread through a maze by random choices. decidir_direcao, gated by the clock, picks a
 * direction (0 up, 1 right, 2 down, 3 left) that bloqueado reports as open and that avoids
 * reversing. Update sets velocity from that choice and asks for a new one at random, when a side
 * becomes blocked, or when the path ahead closes. Walls, checkpoints and full critical regions
 * turn it back, and a violated region freezes it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class threads_semaforos : MonoBehaviour
{
    float speed = 1;
    /// <summary>
    /// dir_retorno is the opposite of the last chosen dir; nao_voltar is how many more times a
    /// random pick may be refused for being that reverse.
    /// </summary>
    public int dir_retorno;
    public int dir;
    public int dir_ant = -1;
    public int nao_voltar = 100;
    public int tentativas = 1000;
    public int pedir_decisao;
    /// <summary>
    /// Half-width of the probe square, also used as the short look-ahead distance.
    /// </summary>
    float dim = 0.25f;
    public Rigidbody2D rigid;
    public GameObject clock;
    public bool na_regiao;
    public bool cima;
    public bool direita;
    public bool baixo;
    public bool esquerda;

    public bool cima_ant;
    public bool direita_ant;
    public bool baixo_ant;
    public bool esquerda_ant;

    public Transform[] esquinas;

    /// <summary>
    /// Casts lines from the four corners of a square around the point distancia away in direcao
    /// back to the current position. It reports blocked if any first hit is a wall or checkpoint,
    /// or a critical region with no free slot that this thread has not been admitted to.
    /// </summary>
    bool bloqueado(Vector2 direcao, float distancia)
    {
        RaycastHit2D hit;
        Vector2 from;
        Vector2 to;

        from = this.transform.position;
        to = from + direcao * distancia;
        hit = Physics2D.Linecast(to + new Vector2(dim, dim), from);
        if (hit.collider.CompareTag("collider") || hit.collider.CompareTag("checkpoint"))
        {
            return true;
        }
        else if (hit.collider.CompareTag("rcritica"))
        {
            if(hit.collider.GetComponent<rcritica_semaforos>().sem <= 0 && !na_regiao)
            {
                return true;
            }
        }
        hit = Physics2D.Linecast(to + new Vector2(dim, -dim), from);
        if (hit.collider.CompareTag("collider") || hit.collider.CompareTag("checkpoint"))
        {
            return true;
        }
        else if (hit.collider.CompareTag("rcritica"))
        {
            if (hit.collider.GetComponent<rcritica_semaforos>().sem <= 0 && !na_regiao)
            {
                return true;
            }
        }
        hit = Physics2D.Linecast(to + new Vector2(-dim, dim), from);
        if (hit.collider.CompareTag("collider") || hit.collider.CompareTag("checkpoint"))
        {
            return true;
        }
        else if (hit.collider.CompareTag("rcritica"))
        {
            if (hit.collider.GetComponent<rcritica_semaforos>().sem <= 0 && !na_regiao)
            {
                return true;
            }
        }
        hit = Physics2D.Linecast(to + new Vector2(-dim, -dim), from);
        if (hit.collider.CompareTag("collider") || hit.collider.CompareTag("checkpoint"))
        {
            return true;
        }
        else if (hit.collider.CompareTag("rcritica"))
        {
            if (hit.collider.GetComponent<rcritica_semaforos>().sem <= 0 && !na_regiao)
            {
                return true;
            }
        }
        return false;
    }

    public void retornar()
    {
        rigid.velocity = Vector2.zero;
        decidir_direcao();
    }
    public void decidir_direcao()
    {
        if (clock.GetComponent<clock>().checar_count())
        {
            dir = -1;
            while (dir == -1)
            {
                dir = Random.Range(0, 4);
                // Reversal is refused up to 100 times and then allowed, so a dead end can still be
                // left.
                if (dir == dir_retorno && nao_voltar > 0)
                {
                    dir = -1;
                    nao_voltar -= 1;
                }
                if (dir == 0 && bloqueado(Vector2.up, dim))
                {
                    dir = -1;
                }
                else if (dir == 1 && bloqueado(Vector2.right, dim))
                {
                    dir = -1;
                }
                else if (dir == 2 && bloqueado(-Vector2.up, dim))
                {
                    dir = -1;
                }
                else if (dir == 3 && bloqueado(-Vector2.right, dim))
                {
                    dir = -1;
                }
            }
            // Stores the opposite direction: 0 pairs with 2, and 1 pairs with 3.
            if (dir == 0)
            {
                dir_retorno = 2;
            }
            else if (dir == 1)
            {
                dir_retorno = 3;
            }
            else if (dir == 2)
            {
                dir_retorno = 0;
            }
            else if (dir == 3)
            {
                dir_retorno = 1;
            }
            nao_voltar = 100;
        }
    }

    void Start()
    {
        rigid = gameObject.GetComponent<Rigidbody2D>();
        decidir_direcao();
    }

    void Update()
    {
        // About one frame in fifty triggers a fresh random choice.
        if (Random.Range(0, 50) == 1)
        {
            decidir_direcao();
        }

        // Probes one unit each way; a side other than the heading that was open last frame and is
        // blocked now forces a new choice.
        cima = bloqueado(Vector2.up, 1);
        direita = bloqueado(Vector2.right, 1);
        baixo = bloqueado(-Vector2.up, 1);
        esquerda = bloqueado(-Vector2.right, 1);

        if (dir != 0 && cima && !cima_ant)
        {
            decidir_direcao();
        }
        else if (dir != 1 && direita && !direita_ant)
        {
            decidir_direcao();
        }
        else if (dir != 2 && baixo && !baixo_ant)
        {
            decidir_direcao();
        }
        else if (dir != 3 && esquerda && !esquerda_ant)
        {
            decidir_direcao();
        }

        cima_ant = cima;
        direita_ant = direita;
        baixo_ant = baixo;
        esquerda_ant = esquerda;

        // Velocity is written only when dir changes, so after retornar zeroes it the thread stays
        // still until a different direction is picked.
        if (dir != dir_ant)
        {
            if (dir == 0)
            {
                rigid.velocity = new Vector2(0, speed);
            }
            else if (dir == 1)
            {
                rigid.velocity = new Vector2(speed, 0);
            }
            else if (dir == 2)
            {
                rigid.velocity = new Vector2(0, -speed);
            }
            else if (dir == 3)
            {
                rigid.velocity = new Vector2(-speed, 0);
            }
            dir_ant = dir;
        }
        // With the heading blocked at the short distance, a new direction is picked before
        // reaching the obstacle.
        if (dir == 0 && bloqueado(Vector2.up, dim))
        {
            decidir_direcao();
        }
        else if (dir == 1 && bloqueado(Vector2.right, dim))
        {
            decidir_direcao();
        }
        else if (dir == 2 && bloqueado(-Vector2.up, dim))
        {
            decidir_direcao();
        }
        else if (dir == 3 && bloqueado(-Vector2.right, dim))
        {
            decidir_direcao();
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        // Overlapping a wall, or a full region it was not admitted to, stops the thread and picks
        // again.
        if (col.gameObject.CompareTag("collider") || col.gameObject.CompareTag("checkpoint"))
        {
            retornar();
        }
        if (col.gameObject.CompareTag("rcritica"))
        {
            if (col.GetComponent<rcritica_semaforos>().sem <= 0 && !na_regiao)
            {
                retornar();
            }
            if (col.GetComponent<rcritica_semaforos>().violado)
            {
                rigid.velocity = Vector2.zero;
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // Leaving the region drops the admission flag.
        if (col.gameObject.CompareTag("rcritica"))
        {
            na_regiao = false;
        }
    }
}
