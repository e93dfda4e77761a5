/*
 * Applies a saved zoom at startup: if the "zoom" preference exists, every MainCamera-tagged
 * object's orthographicSize becomes that value times multiplicador.
 */
using UnityEngine;

public class ajuste_camera : MonoBehaviour
{
    public float multiplicador=1;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.HasKey("zoom"))
        {
            GameObject[] cameras=GameObject.FindGameObjectsWithTag("MainCamera");
            foreach(GameObject tela in cameras)
                tela.GetComponent<Camera>().orthographicSize=PlayerPrefs.GetFloat("zoom")*multiplicador;
        }
    }
}
