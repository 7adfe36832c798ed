/*
 * Eases the camera toward the followee's position plus a fixed offset. In the editor, the offset
 * is recaptured from the camera's current placement.
 */
using UnityEngine;

namespace Movement
{
    public class CameraMovement : MonoBehaviour
    {
        [SerializeField] Transform followee;
        [SerializeField] Vector3 offset;
        [SerializeField, Range(0.01f, 1f)] float speed = 0.2f;

        void Update()
        {
            var cameraTransform = transform;

            // Covers that fraction of the remaining gap each frame, so 0.2 turns a 10-unit gap
            // into 8.
            cameraTransform.position = Vector3.Lerp(
                cameraTransform.position,
                FindGoalPosition(),
                speed);
        }

        void OnValidate()
        {
            RefreshOffset();
        }

        public void SetTarget(Transform target)
        {
            // Keeps the current offset, which only OnValidate recomputes.
            followee = target;
        }

        Vector3 FindGoalPosition()
        {
            // Stays put without a followee.
            return followee ? followee.position + offset : transform.position;
        }

        void RefreshOffset()
        {
            if (followee)
            {
                offset = transform.position - followee.position;
            }
        }
    }
}
