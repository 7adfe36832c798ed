/*
 * Flies the object from a raised start point along a parabola that lands at the target's height.
 * Launch places and rotates the object, then a nested coroutine steps it along its forward axis
 * each frame, sets its height from the arc and calls the callback once the level distance is
 * covered.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Movement
{
    public class ArcingMovement : MonoBehaviour
    {
        [SerializeField] float projectileSpeed = 8f;
        [SerializeField] float projectileStartYOffset = 2f;
        /// <summary>
        /// Capped at 75 so the tangent stays finite, which it would not be at 90 degrees.
        /// </summary>
        [SerializeField, Range(0, 75)] float projectileStartAngleInDegrees = 45f;

        float ProjectileStartAngleTan => Mathf.Tan(projectileStartAngleInDegrees * Mathf.Deg2Rad);

        public void Launch(
            Vector3 startPosition, 
            Quaternion startRotation, 
            Vector3 targetPosition, 
            Action callback)
        {
            transform.position = startPosition + Vector3.up * projectileStartYOffset;
            transform.rotation = startRotation;
            StartCoroutine(LaunchCoroutine());

            IEnumerator LaunchCoroutine()
            {
                // Measured level, as the motion is level.
                var distance = Vector3.Distance(
                    targetPosition,
                    new Vector3(startPosition.x, targetPosition.y, startPosition.z));
                var launchedDistance = 0f;

                // With zero level distance the loop never runs and the callback fires at once.
                while (launchedDistance < distance)
                {
                    launchedDistance += Time.deltaTime * projectileSpeed;

                    var startY = startPosition.y + projectileStartYOffset - targetPosition.y;
                    var angleTan = ProjectileStartAngleTan;
                    // A parabola in the covered distance d, with h = startY and D = distance: it
                    // equals h at d = 0 and 0 at d = D, and it rises at the set angle. For h = 2,
                    // 45 degrees and D = 10, the d² coefficient is 0.12, so at d = 5 the height is
                    // 4.
                    var y = -1f
                        * ((startY / distance + angleTan) / distance)
                        * launchedDistance
                        * launchedDistance
                        + angleTan
                        * launchedDistance
                        + startY;

                    // Only x and z follow forward; y is the arc height over the target.
                    var currentPosition = transform.position
                        + Time.deltaTime * projectileSpeed * transform.forward;
                    transform.position = new Vector3(
                        currentPosition.x,
                        y + targetPosition.y,
                        currentPosition.z);

                    yield return null;
                }

                callback();
            }
        }
    }
}
