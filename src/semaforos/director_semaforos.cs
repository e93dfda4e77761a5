/*
 * Links directional gates into a chain through proximo. trancar and abrir act only when rcritica
 * is set: they flip trancado, clear or set the flag for dir (0 up, 1 right, 2 down, 3 left), and
 * pass the call on to proximo.
 */
using UnityEngine;

public class director_semaforos : MonoBehaviour
{
    public int dir;
    public bool up;
    public bool down;
    public bool left;
    public bool right;
    public bool trancado;
    public bool rcritica;
    public GameObject proximo;

    public void trancar()
    {
        if (rcritica)
        {
            trancado = true;
            if (dir == 0)
            {
                up = false;
            }
            else if (dir == 1)
            {
                right = false;
            }
            else if (dir == 2)
            {
                down = false;
            }
            else if (dir == 3)
            {
                left = false;
            }
            // The trancado check stops propagation around a ring: with A linked to B and B back to
            // A, A locks, B locks, and B then sees A already locked and stops.
            if (!proximo.GetComponent<director_semaforos>().trancado)
            {
                proximo.GetComponent<director_semaforos>().trancar();
            }
        }
    }

    public void abrir()
    {
        if (rcritica)
        {
            trancado = false;
            if (dir == 0)
            {
                up = true;
            }
            else if (dir == 1)
            {
                right = true;
            }
            else if (dir == 2)
            {
                down = true;
            }
            else if (dir == 3)
            {
                left = true;
            }
            if (proximo.GetComponent<director_semaforos>().trancado)
            {
                proximo.GetComponent<director_semaforos>().abrir();
            }
        }
    }
}
