using UnityEngine;

/// <summary>
/// Remembers where the car stood when the level started, so a save-me puts it back there.
/// </summary>
public class CarScript : MonoBehaviour
{

	Vector3 startPosition;
	Quaternion startRotation;

	void Start ()
	{
		startPosition = transform.position;
		startRotation = transform.localRotation;
	}

	public void RebornCar ()
	{
		transform.position = startPosition;
		transform.localRotation = startRotation;
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0f);
	}
}
