/*
 * Each frame, compares this object with every "musica"-tagged object: a matching id destroys that
 * object and makes this one dominant, while any other id destroys this object.
 */
using UnityEngine;

public class musica_dominante : MonoBehaviour
{

    public bool dominante;
    public int id;
    void Update()
    {
        GameObject[] lista;
        lista = GameObject.FindGameObjectsWithTag("musica");
        foreach (GameObject musica in lista)
        {
            if(musica.GetComponent<musica>().id == id)
            {
                Destroy(musica);
                dominante = true;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
        lista = GameObject.FindGameObjectsWithTag("musica_dominante");
        foreach(GameObject musica_d in lista)
        {
            // A dominant instance removes every other "musica_dominante" object.
            if(dominante && musica_d != this.gameObject)
            {
                Destroy(musica_d);
            }
        }
    }
}
