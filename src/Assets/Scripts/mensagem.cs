/*
 * Draws msg as an IMGUI label beside the object's screen position, measuring offsets, box size and
 * font in units of Screen.height/30 (integer division) so the layout scales with screen height.
 */
using UnityEngine;

public class mensagem : MonoBehaviour
{
    public float x;
    public float y;
    public float tamx;
    public float tamy;
    public string msg;
    public int dim;
    public bool centralizado;


    void OnGUI()
    {
        var point = Camera.main.WorldToScreenPoint(gameObject.transform.position);

        GUI.skin.label.fontSize = dim*Screen.height/30;

        // Screen y is flipped because GUI coordinates grow downward; centralizado centres the tamx
        // by tamy box on the offset point.
        if(centralizado)
                GUI.Label(new Rect(point.x+(Screen.height/30)*(x-tamx/2),
                Screen.height - point.y+(Screen.height/30)*(y-tamy/2), 
                (Screen.height/30)*tamx, (Screen.height/30)*tamy), msg);
        else
            GUI.Label(new Rect(point.x+(Screen.height/30)*x,
            Screen.height - point.y+(Screen.height/30)*y, 
            (Screen.height/30)*tamx, (Screen.height/30)*tamy), msg);
    }
}
