using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Sets the button state (Toggle On/Off) and then toggles on button input.
/// </summary>
public class SetButtonState : MonoBehaviour, IPointerUpHandler
{
	private bool toggle = false;


	void Start () 
	{
	}

	/// <summary>
	/// Each release turns the object half a turn about Z, so it alternates between two
	/// orientations.
	/// </summary>
	public void OnPointerUp (PointerEventData eventData)
	{
		Quaternion rot = transform.localRotation;
		rot.eulerAngles += new Vector3(0,0,180);
		transform.localRotation = rot;
	}	
		
}
