/*
 * Critical region guarded by a counting semaphore in sem. Each threads-tagged object that enters
 * takes one unit and adds its pontos to the scoreboard, and leaving gives the unit back. Going
 * below zero sets dead and flags defeat. Clicks either toggle varlock (modo 1, red when locked and
 * green when open) or turn the region to the next of eight directions (modo 2), which threads
 * compare with their own dir.
 */
using UnityEngine;

public class rcritica_comunicacao : MonoBehaviour
{
    public int sem;
    public int modo;
    public int dir=4;
    public bool varlock=false;
    int frametotrade=250;
    void var_turn()
    {
        // dir cycles -3, -2 and so on up to 4, then back to -3; each step lowers the angle by 45
        // degrees, from 0 at 4 to -45 at -3.
        if(dir==4)
            dir=-3;
        else	
            dir+=1;
        
        switch(dir)
        {
            case 1:
                transform.rotation=Quaternion.Euler (0, 0, 135);
                break; 
            case 0:
                transform.rotation=Quaternion.Euler (0, 0, 180);
                break; 
            case -1:
                transform.rotation=Quaternion.Euler (0, 0, -135);
                break; 
            case 2:
                transform.rotation=Quaternion.Euler (0, 0, 90);
                break; 
            case -2:
                transform.rotation=Quaternion.Euler (0, 0, -90);
                break; 
            case 3:
                transform.rotation=Quaternion.Euler (0, 0, 45);
                break; 
            case 4:
                transform.rotation=Quaternion.Euler (0, 0, 0);
                break;
            case -3:
                transform.rotation=Quaternion.Euler (0, 0, -45);
                break;
        }
        
    } 

    void OnMouseDown()
    {
        if(modo==1)
        {
            gameObject.GetComponent<AudioSource>().Play();
            if(!varlock)
            {
                spr.color=Color.red;
                varlock=true;
            }
            else    
            {
                spr.color=Color.green;
                varlock=false;
            }
        }
        else if(modo==2)
            {
                gameObject.GetComponent<AudioSource>().Play();
                var_turn();
            }
    }
    public bool dead;
    public GameObject placar;

    public GameObject imagem;
    SpriteRenderer spr;
    // Start is called before the first frame update
    void Start()
    {
        spr=imagem.GetComponent<SpriteRenderer>();
        if(modo!=2)
            spr.color=Color.green;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("threads") && !dead)
        {
            // Marks the thread as inside, so it ignores the lock and direction checks from then
            // on.
            col.gameObject.GetComponent<threads_comunicacao>().na_regiao=true;
            // With sem 1, a first thread drops it to 0 and scores; a second thread entering before
            // the first leaves drops it to -1 and loses.
            sem--;
            if(sem<0)
            {
                dead=true;
                placar.GetComponent<placar>().derrota=true;
            }
            else
            {
                placar.GetComponent<AudioSource>().Play();
                placar.GetComponent<placar>().pontuacao+=col.gameObject.GetComponent<threads_comunicacao>().pontos;
            }
        }
    }


    void OnTriggerExit2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("threads") && !dead)
        {
            sem++;
        }
    }
}
