/*
 * On-screen analog stick driven by mouse or touch. A press on this collider records the pointer
 * position. While the press is held, the knob object follows the pointer, and the offset from the
 * press point yields analog horizontal and vertical values plus four direction flags with a dead
 * zone. On release the flags clear and the knob snaps back to where it started.
 */
using UnityEngine;

public class joystick : MonoBehaviour
{
    public bool clique;
    public bool cima;
    public bool direita;
    public bool baixo;
    public bool esquerda;

    public float horizontal;
    public float vertical;
    public float x;
    public float y;
    /// <summary>
    /// Pointer position at the moment of the press; every offset is measured from here.
    /// </summary>
    public float xp;
    public float yp;
    public float xo;
    public float yo;
    /// <summary>
    /// Dead zone in screen pixels; offsets within plus or minus this value set no direction.
    /// </summary>
    public float sensibilidade;
    public GameObject analogico;
    public SpriteRenderer spr;

    void OnMouseDown()
    {
        x=Input.mousePosition.x;
        y=Input.mousePosition.y;
        xp=x;
        yp=y;
        clique=true;
    }

    void OnMouseUp()
    {
        clique=false;
        cima=false;
        direita=false;
        baixo=false;
        esquerda=false;
    }

    
    void Start()
    {
        spr=analogico.GetComponent<SpriteRenderer>();
        xo=analogico.transform.position.x;
        yo=analogico.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        if(cima==true || direita==true || baixo==true || esquerda==true)
            spr.color=Color.red;
        else
            spr.color=Color.white;

        if(clique==true)
        {
            // The knob moves by the pointer's change since the last frame divided by 250, so 500
            // pixels of drag moves it 2 world units.
            analogico.transform.position=new Vector3(analogico.transform.position.x+(Input.mousePosition.x-x)/250,
            analogico.transform.position.y+(Input.mousePosition.y-y)/250, transform.position.z);
        
            x=Input.mousePosition.x;
            y=Input.mousePosition.y;

            // Offset from the press point divided by 100, e.g. 150 pixels right gives horizontal
            // 1.5; with sensibilidade 20, that offset also sets direita.
            horizontal=(Input.mousePosition.x-xp)/100;
            vertical=(Input.mousePosition.y-yp)/100;

            //com o toque é possível criar uma sensibilidade ao analógico (antes que ele se movimente)
            if(Input.mousePosition.x-xp>sensibilidade)
            {
                direita=true;
                esquerda=false;
            }
            else if(Input.mousePosition.x-xp<-sensibilidade)
            {
                direita=false;
                esquerda=true;
            }
            else
            {
                direita=false;
                esquerda=false;
            }

            if(Input.mousePosition.y-yp>sensibilidade)
            {
                cima=true;
                baixo=false;
            }
            else if(Input.mousePosition.y-yp<-sensibilidade)
            {
                cima=false;
                baixo=true;
            }
            else
            {
                cima=false;
                baixo=false;
            }
        }
        else
            analogico.transform.position=new Vector3(xo, yo, analogico.transform.position.z);
    }
}
