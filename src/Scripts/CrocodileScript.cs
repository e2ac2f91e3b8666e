/*
 * Removes its own GameObject 0.4 seconds after it starts.
 */
using UnityEngine;

public class CrocodileScript : MonoBehaviour
{
    void Start()
    {
        Destroy(gameObject, 0.4f);
    }
}
