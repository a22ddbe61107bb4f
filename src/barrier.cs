/*
 * Sets gamemanager.bariercheck to false while this trigger overlaps a collider tagged stop, and
 * back to true when that collider leaves.
 */
using UnityEngine;

public class barrier : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("stop"))
        {
            FindObjectOfType<gamemanager>().bariercheck = false;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("stop"))
        {
            FindObjectOfType<gamemanager>().bariercheck = true;
        }
    }
}
