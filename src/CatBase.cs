using UnityEngine;

/// <summary>
/// Movement state shared by the player cat and its friend: speeds, jump and the ground check.
/// </summary>
public class CatBase : MonoBehaviour
{
    [Header("Movement")]
    [SerializeField] protected float m_ForwardSpeed;
    [SerializeField] protected float m_MaxForwardSpeed;
    [SerializeField] protected float m_AccelerationSpeed;
    [SerializeField] protected float m_HorizontalSpeed;

    [Header("Jump")]
    [SerializeField] protected float m_JumpPower;
    [SerializeField] protected float m_JumpMultiplier;
    [SerializeField] protected float m_GroundCheckDistance;

    protected float m_CurrentForwardSpeed;
    protected float m_CurrentJumpSpeed;
    protected float m_OrigGroundCheckDistance;
    protected bool m_IsGrounded;

    protected CatAnimator m_CatAnimator;
    protected Rigidbody m_Rigidbody;

    protected virtual void Awake()
    {
        m_CatAnimator = GetComponent<CatAnimator>();
        m_Rigidbody = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// The ray starts just above the feet, so it clears the cat's own collider and reaches the
    /// ground within m_GroundCheckDistance.
    /// </summary>
    protected void GroundCheck()
    {
        m_IsGrounded = Physics.Raycast(transform.position + Vector3.up * 0.1f, Vector3.down, m_GroundCheckDistance);
    }

    protected void HandleGroundedMovement(bool jump)
    {
        if (jump)
        {
            Vector3 velocity = m_Rigidbody.velocity;
            m_Rigidbody.velocity = new Vector3(velocity.x, m_JumpPower * m_CurrentJumpSpeed, velocity.z);
            m_IsGrounded = false;
            m_GroundCheckDistance = 0.1f;
        }
    }

    /// <summary>
    /// A short ray while rising keeps the ground just left from counting; the full one comes back
    /// once the cat stops rising.
    /// </summary>
    protected void HandleAirborneMovement()
    {
        m_GroundCheckDistance = m_Rigidbody.velocity.y > 0.0f ? 0.01f : m_OrigGroundCheckDistance;
    }
}
