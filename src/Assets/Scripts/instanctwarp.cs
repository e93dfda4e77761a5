using UnityEngine;

public class instanctwarp : MonoBehaviour
{
    public string level;
    // Start is called before the first frame update
    void Start()
    {
        // Loads the named level as soon as this object starts.
        Application.LoadLevel (level);
    }
}
