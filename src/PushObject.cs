/*
 * A pushable prop that reacts when knocked to the ground or touched by the player. On a Ground
 * hit, destroy-type objectives are scored once, and every type except PushBalls plays its sound
 * and breaks if it has a MeshBreaker. On a Player hit, only balls, trampolines and billboards play
 * their sound.
 */
using UnityEngine;

public class PushObject : CollectPoints
{    
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Ground"))
        {
            switch (m_TriggerType)
            {
                case ObjectiveType.DestroyMilkBottles:
                case ObjectiveType.DestroyVases:
                case ObjectiveType.DestroyPlants:
                case ObjectiveType.DestroyTV:
                case ObjectiveType.MessFood:
                case ObjectiveType.DestroyBillboards:
                    // canGetPoints makes repeated ground hits score the objective once.
                    if (canGetPoints)
                    {
                        PlayerManager.Instance.CheckObjective(m_TriggerType);
                        canGetPoints = false;
                    }
                    break;
            }

            // Balls stay whole and silent on ground contact; other types call BreakMesh on every
            // ground hit, not just the first.
            if (m_TriggerType != ObjectiveType.PushBalls)
            {
                PlayOneShotAudio();

                if (GetComponent<MeshBreaker>())
                {
                    GetComponent<MeshBreaker>().BreakMesh();
                }
            }
        }

        if (collision.collider.CompareTag("Player"))
        {

            switch (m_TriggerType)
            {
                case ObjectiveType.PushBalls:
                case ObjectiveType.JumpOnTrampoline:
                case ObjectiveType.DestroyBillboards:
                    PlayOneShotAudio();
                    break;
            }
        }
    }
}
