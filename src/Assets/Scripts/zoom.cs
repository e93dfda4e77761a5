using UnityEngine;

public class zoom : MonoBehaviour
{
    private GameObject camera;
    private float lim_inf = 1, lim_sup = 20;
    public bool zoomin  = false;
    
    public void give_zoom(){              // função que muda o zoom da camera
        // Each click moves the size 0.5 within 1 to 20; checking before the step lets an off-grid
        // size pass a limit.
        if(zoomin && camera.GetComponent<Camera>().orthographicSize < lim_sup){
            camera.GetComponent<Camera>().orthographicSize += 0.5f;
        }
        else{
            if(!zoomin && camera.GetComponent<Camera>().orthographicSize > lim_inf){
                camera.GetComponent<Camera>().orthographicSize -= 0.5f;
            }
        }

    }
     void OnMouseDown(){                // função de apertar o botão
        give_zoom();
    }
    void OnMouseUp(){                // função de soltar o botão
        
    }
    void Start(){
        // If several objects are tagged MainCamera, the last found is used.
        foreach(GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")){
            camera = go;
        }
    }
}
