/*
 * Hides the FloorTrigger's floor once this object's renderer is seen by no camera.
 */
using UnityEngine;

public class Home : MonoBehaviour
{
	public FloorTrigger ft;

	void OnBecameInvisible()
	{
		ft.floor.SetActive(false);
	}
}
