/*
 * On click, sends its ActivitiesID up the hierarchy as an OpenWindow message.
 */
using UnityEngine;

public class ActivitiesInfo : MonoBehaviour 
{
	public int ActivitiesID;

	void OnClick()
	{
		base.SendMessageUpwards("OpenWindow", ActivitiesID, SendMessageOptions.DontRequireReceiver);
	}
}
