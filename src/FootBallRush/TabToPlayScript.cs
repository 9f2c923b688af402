/*
 * After a watched revive ad, the first tap or click sets one life and resumes play through
 * ResumePlayScript.
 */
using UnityEngine;

namespace FootBallRush
{
	public class TabToPlayScript : GUIItemsManager 
	{
		#region overriden Methods
		void Start()
		{
			Init();
		}
		#endregion

		void Update()
		{
			if(Input.GetMouseButtonDown(0))
			{
				GameManager.instance._LifeManager._LifeCount = 1;
				ResumePlayScript.instance.ForResumePlay();
			}
		}
	}
}
