/*
 * Each frame copies Pa's x position, keeping this object's own y.
 */
using UnityEngine;

public class MoveXShadow : MonoBehaviour {
    public Transform Pa;
    void Update() 
    {
        transform.position = new Vector2(Pa.position.x, transform.position.y);
    }
}
