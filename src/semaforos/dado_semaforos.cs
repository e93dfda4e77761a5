/*
 * A pickup carrying a memory value that the player takes on contact. Outside the tutorial it is
 * placed at a random grid position, and on every clock tick its sprite alternates between azul and
 * the color for memoria.
 */
using UnityEngine;

public class dado_semaforos : MonoBehaviour
{

    SpriteRenderer spr;

    public int memoria;
    public Sprite branco;
    public Sprite celeste;
    public Sprite verde;
    public Sprite amarelo;
    public Sprite laranja;
    public Sprite vermelho;
    public Sprite vinho;
    public Sprite marrom;
    public Sprite preto;
    public Sprite azul;
    public GameObject clock;

    public bool tutorial;
    private float x;
    private float y;
    void Start()
    {
        if (!tutorial)
        {
            // Integer Random.Range excludes the upper bound, so x runs from -11.5 to 12.5 and y
            // from -4.5 to 4.5 in whole steps.
            x = Random.Range(0, 25) - 11.5f;
            y = Random.Range(0, 10) - 4.5f;
            transform.position = new Vector3(x, y, -0.5f);
        }
        // Gives a value from 1 to 4, so a fresh pickup is never empty (0).
        memoria = Random.Range(0, 4) + 1;
        spr = this.GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if (clock.GetComponent<clock>().checar_count())
        {
            // Any sprite other than azul, including the starting one, is replaced by azul, so the
            // two colors swap on each tick.
            if (spr.sprite == azul)
            {
                if (memoria == 0)
                {
                    spr.sprite = branco;
                }
                else if (memoria == 1)
                {
                    spr.sprite = celeste;
                }
                else if (memoria == 2)
                {
                    spr.sprite = verde;
                }
                else if (memoria == 3)
                {
                    spr.sprite = amarelo;
                }
                else if (memoria == 4)
                {
                    spr.sprite = laranja;
                }
                else if (memoria == 5)
                {
                    spr.sprite = vermelho;
                }
                else if (memoria == 6)
                {
                    spr.sprite = vinho;
                }
                else if (memoria == 7)
                {
                    spr.sprite = marrom;
                }
                else
                {
                    spr.sprite = preto;
                }
            }
            else
            {
                spr.sprite = azul;
            }
        }
    }
}
