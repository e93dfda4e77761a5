using UnityEngine;
using UnityEngine.SceneManagement;

public class gameover : MonoBehaviour
{
    public GameObject clock;
    public string menu;

    // Update is called once per frame
    void Update()
    {
        // Loads the menu scene when this clock's count runs out.
        if(clock.GetComponent<clock>().checar_count())
            SceneManager.LoadScene(menu);
    }
}
