using UnityEngine;

public class barrier2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Same as barrier but drives bariercheck1, so the two triggers are tracked separately by
    /// gamemanager.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("stop"))
        {
            FindObjectOfType<gamemanager>().bariercheck1 = false;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("stop"))
        {
            FindObjectOfType<gamemanager>().bariercheck1 = true;
        }
    }
}
