using UnityEngine;

public class ScreenManager : MonoBehaviour
{
	#region public variables - Unity Inspector
	public GameObject[] _Screens;
	#endregion

	/// <summary>
	/// Makes the screen of the given name the only active one of its screens.
	/// </summary>
	public void LoadScreen(string screenName)
	{
		foreach(GameObject screen in _Screens)
		{
			screen.SetActive(screen.name == screenName);
		}
	}
}
