/*
 * Destroys any object whose 2D collider enters this trigger, regardless of its tag.
 */
using UnityEngine;

public class destruct : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        Destroy(col.gameObject);
    }
}
