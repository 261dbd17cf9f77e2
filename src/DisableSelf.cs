/*
 * Lets UI events hide or destroy the GameObject it sits on.
 */
using UnityEngine;

public class DisableSelf : MonoBehaviour
{
	public void DisableMe()
	{
		gameObject.SetActive(false);
	}

	public void DestroyMe()
	{
		Destroy(gameObject);
	}
}
