/*
 * Rewards the player cat for touching this object: a Player-tagged collision or trigger entry runs
 * CollisionBase.OnCollision. With m_ChangeParent set, the player moves along with this object
 * while inside its trigger.
 */
using UnityEngine;

public class CatCollision : CollisionBase
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            OnCollision();
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.CompareTag("Player"))
        {
            OnCollision();
            if (m_ChangeParent)
            {
                // Scale is reset before parenting and again after unparenting, so the player keeps
                // unit scale both ways.
                collider.transform.localScale = Vector3.one;
                collider.transform.parent = transform;
            }
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        if (collider.CompareTag("Player") && m_ChangeParent)
        {
            collider.transform.parent = null;
            collider.transform.localScale = Vector3.one;
        }
    }
        
}
