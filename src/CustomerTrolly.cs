/*
 * Moves a trolley in a loop through the child transforms of a container, in hierarchy order. Start
 * collects the waypoints once. Each physics step advances the index when the trolley is within 0.1
 * units of the current point, wrapping back to the first, then moves and turns toward that point.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomerTrolly : MonoBehaviour
{
    [SerializeField] private Transform m_WayPointContainer;
    private int m_CurrentWaypointIndex;

    [SerializeField] private float m_MoveSpeed;
    [SerializeField] private float m_RotationSpeed;

    private List<Transform> m_WayPoints = new List<Transform>();

    private void Start()
    {
        AddWayPoints();
    }

    private void AddWayPoints()
    {
        if (m_WayPointContainer == null)
        {
            Debug.LogError("Waypoint continer not added");
            return;
        }

        // Iterating a Transform yields only its direct children, so nested transforms are not
        // added as waypoints.
        foreach (Transform wayPoint in m_WayPointContainer)
        {
            m_WayPoints.Add(wayPoint);
        }
    }

    private void FixedUpdate()
    {
        // With no waypoints, for example when no container is set, the trolley stays where it is.
        if (m_WayPoints.Count > 0)
            UpdatePosition();
    }

    private void UpdatePosition()
    {
        // With three waypoints the index cycles 0, 1, 2, 0 as each point is reached.
        if (Vector3.Distance(transform.position, m_WayPoints[m_CurrentWaypointIndex].position) <= 0.1f)
        {
            m_CurrentWaypointIndex++;
            if (m_CurrentWaypointIndex >= m_WayPoints.Count)
                m_CurrentWaypointIndex = 0;
        }

        MoveTowardsTarget(m_WayPoints[m_CurrentWaypointIndex].position);
    }

    private void MoveTowardsTarget(Vector3 targetPos)
    {
        // Direction is measured before the move, so it still points at the waypoint when the move
        // reaches it.
        Vector3 direction = targetPos - transform.position;
        // Moves at most m_MoveSpeed units per second and never past the target.
        transform.position = Vector3.MoveTowards(transform.position, targetPos, Time.deltaTime * m_MoveSpeed);

        Quaternion targetRotation = Quaternion.LookRotation(direction);
        // Each step turns a deltaTime times m_RotationSpeed fraction of the remaining angle, so
        // the turn eases toward the heading.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * m_RotationSpeed);
    }
}
