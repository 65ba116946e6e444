/*
 * Deactivates the GameObject this component is on whenever Disable is called.
 */
using UnityEngine;

public class DisableGameObj : MonoBehaviour
{
	public void Disable()
	{
		gameObject.SetActive(false);
	}
}
