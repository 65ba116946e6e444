using UnityEngine;

/// <summary>
/// Swaps the whole mesh for the broken one; the prop itself stays to be hit again.
/// </summary>
public class MeshBreaker : MonoBehaviour
{
    [SerializeField] private GameObject m_WholeMesh;
    [SerializeField] private GameObject m_BrokenMesh;

    public void BreakMesh()
    {
        m_WholeMesh.SetActive(false);
        m_BrokenMesh.SetActive(true);
    }
}
