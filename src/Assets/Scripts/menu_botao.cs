/*
 * Loads the scene named level on a mouse press on this collider, or whenever carregar_nivel is
 * called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu_botao : MonoBehaviour
{
    public string level;
    public void carregar_nivel()
    {
        SceneManager.LoadScene(level);
    }

    void OnMouseDown()
    {
        carregar_nivel();
    }
}
