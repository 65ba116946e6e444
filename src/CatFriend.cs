/*
 * Makes a companion cat follow the player. Each physics step it checks grounding, then steers a
 * NavMeshAgent toward a point shifted by m_targetDistanceOffset on the world x and z axes from the
 * player. It stops when close enough or when no complete path exists. The player cat is taken from
 * GameManager in Start.
 */
using UnityEngine;

public class CatFriend : CatBase
{  
    private CatController m_PlayerCat;

    private UnityEngine.AI.NavMeshAgent m_NavMeshAgent;
    private UnityEngine.AI.NavMeshPath m_Path;

    [Space]
    [Tooltip("The distance offset from the player.")] [SerializeField] private float m_targetDistanceOffset;

    [Tooltip("The distance factor to check if cat friend should move or stop.")]
    [SerializeField] private float m_DistanceFactor;

    protected override void Awake()
    {
        base.Awake();        
        
        m_NavMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        m_Path = new UnityEngine.AI.NavMeshPath();
    }

    private void Start()
    {
        m_PlayerCat = CatSimulator.GameManager.Instance.playerCat;
        m_CatAnimator.MoveSpeedMultiplier = 1.0f;
        // Warp places the agent on the NavMesh at its scene position before any destination is
        // set.
        m_NavMeshAgent.Warp(transform.position);
    }
    
    private void FixedUpdate()
    {
        GroundCheck();
        UpdatePosition();
    }

    private void UpdatePosition()
    {
        if (m_PlayerCat == null || !m_NavMeshAgent.isActiveAndEnabled)
            return;

        // The target keeps the friend's own height, so the distance check ignores height
        // differences. For example, a player at (10, y, 5) with offset 2 gives a target of (8, own
        // y, 3).
        Vector3 targetPos = new Vector3(m_PlayerCat.transform.position.x - m_targetDistanceOffset, transform.position.y, m_PlayerCat.transform.position.z - m_targetDistanceOffset);
        float dis = Vector3.Distance(transform.position, targetPos);

        // Within m_DistanceFactor the friend stops; beyond it, a path is tested first so it does
        // not head for unreachable spots.
        if (dis > m_DistanceFactor)
        {
            bool isPathCalculated = UnityEngine.AI.NavMesh.CalculatePath(transform.position, targetPos, UnityEngine.AI.NavMesh.AllAreas, m_Path);

            if (isPathCalculated && m_Path.status == UnityEngine.AI.NavMeshPathStatus.PathComplete)
            {
                m_NavMeshAgent.SetDestination(targetPos);
                m_CatAnimator.MoveForward = 1.0f;
            }
            else
            {
                m_CatAnimator.MoveForward = 0.0f;
                // Setting the destination to its own position halts the agent without disabling
                // it.
                m_NavMeshAgent.SetDestination(transform.position);
            }
        }
        else
        {
            m_CatAnimator.MoveForward = 0.0f;
            m_NavMeshAgent.SetDestination(transform.position);
        }
    }
}
