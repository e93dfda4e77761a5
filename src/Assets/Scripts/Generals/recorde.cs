/*
 * Holds the best score of five games and mirrors them to PlayerPrefs. Start loads each key that
 * exists and leaves absent ones at their current value. Update writes all five back every frame,
 * so a change made by another script is stored on the next frame.
 */
using UnityEngine;

public class recorde : MonoBehaviour
{

    public int esc;
    public int thr;
    public int slp;
    public int lck;
    public int alt;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("esc"))
        {
            esc = PlayerPrefs.GetInt("esc");
        }
        if (PlayerPrefs.HasKey("thr"))
        {
            thr = PlayerPrefs.GetInt("thr");
        }
        if (PlayerPrefs.HasKey("slp"))
        {
            slp = PlayerPrefs.GetInt("slp");
        }
        if (PlayerPrefs.HasKey("lck"))
        {
            lck = PlayerPrefs.GetInt("lck");
        }
        if (PlayerPrefs.HasKey("alt"))
        {
            alt = PlayerPrefs.GetInt("alt");
        }
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetInt("esc", esc);
        PlayerPrefs.SetInt("thr", thr);
        PlayerPrefs.SetInt("slp", slp);
        PlayerPrefs.SetInt("lck", lck);
        PlayerPrefs.SetInt("alt", alt);
    }
}
