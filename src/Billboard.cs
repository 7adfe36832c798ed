/*
 * Turns the object each frame to face the way the main camera faces.
 */
using UnityEngine;

namespace Movement
{
    public class Billboard : MonoBehaviour
    {
        void LateUpdate()
        {
            transform.LookAt(transform.position + Camera.main.transform.forward);
        }
    }
}
