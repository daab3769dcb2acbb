/*
 * Turns the object with mouse movement on both axes or on one. Yaw follows the horizontal axis
 * without limit. Pitch is kept in rotationY, clamped between minimumY and maximumY, and written
 * back as a negated X angle.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	public enum RotationAxes
	{
		MouseXAndY,
		MouseX,
		MouseY,
	}

	public RotationAxes axes = RotationAxes.MouseXAndY;

	public float sensitivityX;
	public float sensitivityY;

	public float minimumX;
	public float maximumX;

	public float minimumY;
	public float maximumY;

	private float rotationY;

	/// <summary>
	/// Constructor
	/// </summary>
	public MouseLook()
	{
		// These are defaults; serialized values set in the Inspector replace them after
		// construction.
		sensitivityX = 15F;
		sensitivityY = 15F;

		minimumX = -360F;
		maximumX = 360F;
		minimumY = -60F;
		maximumY = 60F;
	}


	void Update()
	{

		if (axes == RotationAxes.MouseXAndY)
		{
			// Yaw builds on the current Y angle, so it keeps whatever turn the object already had.
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;

			// Pitch is held in rotationY rather than read from the transform, so Euler wrap-around
			// cannot defeat the clamp. With limits of ±60, input pushing past 60 stays at 60.
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

			// Negated so that moving the mouse up tilts the view up, since a positive X rotation
			// tips it down.
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		else if (axes == RotationAxes.MouseX)
		{
			// Rotates relative to the current orientation, with no clamp.
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}

	void Start()
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
		
}
