/*
 * Grants CollisionBase rewards when this object hits a Ground-tagged collider.
 */
using UnityEngine;

public class GroundCollision : CollisionBase
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Ground"))
        {
            OnCollision();
        }
    }
}
