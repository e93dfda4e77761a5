using UnityEngine;

public class botao_clique : MonoBehaviour
{
    public bool clique;
    public SpriteRenderer spr;
    // Start is called before the first frame update
    void Start()
    {
        spr=GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// The pressed state lasts only between mouse down and up; red marks it.
    /// </summary>
    void OnMouseDown()
    {
        clique=true;
        spr.color=Color.red;
    }

    void OnMouseUp()
    {
        clique=false;
        spr.color=Color.white;
    }
}
