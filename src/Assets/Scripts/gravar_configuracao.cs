/*
 * Stores each MainCamera-tagged camera's orthographicSize as "zoom"; with several cameras the last
 * one found wins.
 */
using UnityEngine;

public class gravar_configuracao : MonoBehaviour
{
    public void gravar()
    {
        GameObject[] cameras=GameObject.FindGameObjectsWithTag("MainCamera");
        foreach(GameObject tela in cameras)
            PlayerPrefs.SetFloat("zoom", tela.GetComponent<Camera>().orthographicSize);
    }
}
