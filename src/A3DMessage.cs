/*
 * Points the object's forward axis opposite the main camera's view at start.
 */
using UnityEngine;

public class A3DMessage : MonoBehaviour {
    
    public float size;

    // Use this for initialization
    void Start()
    {
        transform.forward = -Camera.mainCamera.transform.forward;
    }
}
