/*
 * Quits the application when Escape is pressed or fechar_aplicacao is called.
 */
using UnityEngine;

public class sair : MonoBehaviour
{
    public void fechar_aplicacao()
    {
        Application.Quit();
    }

    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            fechar_aplicacao();
        }
    }
}
