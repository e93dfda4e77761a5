/*
 * Turns the object one degree about z per expiry of the clock's count; reaching 359 resets to 0
 * without consuming a tick.
 */
using UnityEngine;

public class objgiratorio : MonoBehaviour
{
    int rotacao;
    public GameObject clock;
    // Update is called once per frame
    void Update()
    {
        if(rotacao==359)
            rotacao=0;
        else if(clock.GetComponent<clock>().checar_count())
            rotacao++;
        transform.rotation=Quaternion.Euler (0, 0, rotacao);
    }
}
