/*
 * Keyboard scene switcher: Return loads level unless no_enter is set, T loads tutorial, and the
 * left and right arrows load prev and next. Only one key is handled per frame, checked in that
 * order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public string level;
    public string tutorial;
    public string prev;
    public string next;
    public bool no_enter;
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return))
        {
            if(!no_enter)
                SceneManager.LoadScene(level);
        }
        else if(Input.GetKeyDown(KeyCode.T))
        {
            // The T and arrow paths destroy every musica_dominante-tagged object before loading;
            // the Return path leaves them in place.
            GameObject[] musica_death=GameObject.FindGameObjectsWithTag("musica_dominante");
             foreach(GameObject f in musica_death)
                Destroy(f);

            SceneManager.LoadScene(tutorial);
        }
        else if(Input.GetKeyDown(KeyCode.LeftArrow))
        {
            GameObject[] musica_death=GameObject.FindGameObjectsWithTag("musica_dominante");
            foreach(GameObject f in musica_death)
                Destroy(f);
            SceneManager.LoadScene(prev);
        }
        else if(Input.GetKeyDown(KeyCode.RightArrow))
        {
            GameObject[] musica_death=GameObject.FindGameObjectsWithTag("musica_dominante");
            foreach(GameObject f in musica_death)
                Destroy(f);
            SceneManager.LoadScene(next);
        }
    }
}
