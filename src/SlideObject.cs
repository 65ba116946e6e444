/*
 * Marks one end of a pool slide for CatController: IsExit tells entry from exit, and FollowObject
 * is the animated transform the cat tracks while sliding.
 */
using UnityEngine;

public class SlideObject : CollectPoints
{
    [SerializeField] private bool m_IsTriggerExit;
    [SerializeField] private Transform m_FollowObject;

    public bool IsExit { get { return m_IsTriggerExit; } }
    public Transform FollowObject { get { return m_FollowObject; } }
}
