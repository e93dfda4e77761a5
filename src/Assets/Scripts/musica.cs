/*
 * Carries only an integer id; it has no behaviour of its own.
 */
using UnityEngine;

public class musica : MonoBehaviour
{
    public int id;
}
