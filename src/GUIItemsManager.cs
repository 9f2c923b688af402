using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Unsettled,
	Settled
}

/// <summary>
/// Base of every screen: its buttons report to it once Init has settled it.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	#region public variables - Unity Inspector
	public ScreenManager _screenManager;
	#endregion

	#region protected variables
	protected eGUI_ITEMS_MANAGER_STATE meState;
	#endregion

	/// <summary>
	/// Hands the screen's items to it; with no entry tween in this project, it settles at once.
	/// </summary>
	protected void Init()
	{
		foreach(GUIItem item in GetComponentsInChildren<GUIItem>(true))
		{
			item.sItemsManager = this;
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}
}
