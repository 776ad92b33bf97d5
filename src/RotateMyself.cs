using UnityEngine;

/// <summary>
/// Spins its object about z at speed degrees per second. A speed of 0 stops it.
/// </summary>
public class RotateMyself : MonoBehaviour
{
	public float speed = 180;

	void Update ()
	{
		if (speed != 0)
		{
			transform.Rotate(new Vector3(0, 0, 1), speed * Time.deltaTime);
		}
	}
}
