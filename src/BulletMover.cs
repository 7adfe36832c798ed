/*
 * Moves the object along its forward axis at speed units per second, caching its Transform once in
 * Awake.
 */
using UnityEngine;

namespace Movement
{
    public class BulletMover : MonoBehaviour
    {
        [SerializeField, HideInInspector] public float speed = 1f;

        Transform trans;

        void Awake()
        {
            trans = GetComponent<Transform>();
        }

        void Update()
        {
            trans.position += Time.deltaTime * speed * trans.forward;
        }
    }
}
