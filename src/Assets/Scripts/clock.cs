/*
 * Frame-timed ticker that other scripts poll: every wait seconds wave flips and count, if
 * positive, drops by one. checar_clock reports each wave flip once, and checar_count reports count
 * reaching zero and then reloads it from set_count, so each true goes to whichever caller asks
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class clock : MonoBehaviour
{
    public float wait;
    public bool wave;
    public bool active=false;
    public int count;
    public int set_count;
    float timer;
    
    IEnumerator stop(float time)
    {
        yield return new WaitForSeconds(time);
    }

    public bool checar_clock()
    {
        if(wave!=active)
        {
            active=wave;
            return true;
        }
        return false;
    }

    public bool checar_count()
    {
        if(count==0)
        {
            count=set_count;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resetting count as well makes the new period start at once.
    /// </summary>
    public void configurar_count(int x)
    {
        set_count=x;
        count=x;
    }
    // Start is called before the first frame update
    void Start()
    {
        count=set_count;
        timer=wait;
    }

    // Update is called once per frame
    void Update()
    {
        if(timer>0)
            timer-=Time.deltaTime;
        else
        {
            if(count>0)
                count--;

            timer=wait; 
            wave=!wave;
        }
    }
}
