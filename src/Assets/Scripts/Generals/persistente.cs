using UnityEngine;

public class persistente : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive when a new scene loads.
        DontDestroyOnLoad(this.gameObject);
    }
}
