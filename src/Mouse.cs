using UnityEngine;

public class Mouse : MonoBehaviour
{
    /// <summary>
    /// Called when the cat catches it.
    /// </summary>
    public void DestroyMouse()
    {
        Destroy(gameObject);
    }
}
