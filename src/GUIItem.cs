using UnityEngine;

/// <summary>
/// A button: a touch on it goes to its screen.
/// </summary>
public class GUIItem : MonoBehaviour
{
	[HideInInspector]
	public GUIItemsManager sItemsManager;

	void OnMouseDown()
	{
		sItemsManager.OnSelectedEvent(this);
	}
}
