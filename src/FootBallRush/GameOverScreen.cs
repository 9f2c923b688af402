/*
 * Shows the game-over screen. Every frame it compares GameManager.mTimePassed with the high score
 * stored in PlayerPrefs, stores the larger value and prints both numbers. A static counter of
 * screen starts sends a rate-app request on the fifth start and then resets. Once the entry
 * animation ends, the score goes to the leaderboard and a full-screen ad is requested. Reload and
 * Home both reload the level and differ only in GameManager._ReoladingIndex.
 */
using UnityEngine;

namespace FootBallRush
{
	public class GameOverScreen : GUIItemsManager {

		#region public variables - Unity Inspector
		public GUIText CurrentDistance;
		public GUIText HighestDistance;

		/// <summary>
		/// Static, so the count carries across the level reloads that leave this screen.
		/// </summary>
		public static int count;
		#endregion

		void Start()
		{
			Init(); //base class intilization
			count++;
		
		}

		void Update()
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				this._screenManager.LoadScreen ("MainMenu");
				GameManager._ReoladingIndex= 0;
				Application.LoadLevel (Application.loadedLevel);
				
			}

			#region Highscore and current score update
			if(PlayerPrefs.GetInt ("HighestScores") < GameManager.instance.mTimePassed)
			{
				PlayerPrefs.SetInt ("HighestScores", (int)GameManager.instance.mTimePassed);
			}
			else
			{
				// CurrentScore is written only when the run did not beat the stored record.
				PlayerPrefs.SetInt ("CurrentScore", (int)GameManager.instance.mTimePassed);
			}

			HighestDistance.text = string.Empty + PlayerPrefs.GetInt ("HighestScores", (int)GameManager.instance.mTimePassed);
			CurrentDistance.text = string.Empty + (int)GameManager.instance.mTimePassed;
			#endregion

			#region rateirequesting
			// Checked every frame, but count only changes in Start, so the request goes out once
			// per fifth screen.
			if(count==5)
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, null);
				count =0;
			}
			#endregion
		}

		#region overriden Methods
	
		public override void OnSelectedEvent(GUIItem item)
		{
			// use this event to handle individual items input special handlings !!!!
			if(meState == eGUI_ITEMS_MANAGER_STATE.Settled) //when no tween event is going on.!
			{
				if((this._screenManager != null))
				{
					Debug.Log ("----- In Derived class event handle : "+item.name);
					if(item.name=="ReloadButton")
					{
						ReloadScene();
					}
					else if(item.name =="HomeButton")
					{
						HomeScene();
					}
					else if(item.name =="ShareButton")
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ShareScore, string.Empty+(int)GameManager.instance.mTimePassed, null);
					}
				}
			}
		}

		public override void OnEntryAnimationCompleted()
		{
			//Score to leader board status
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, string.Empty+(int)GameManager.instance.mTimePassed, null);
			//Full screen ads status
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
		}
	
		#endregion


		#region special handling
		
		void ReloadScene()
		{
			// Index 1 here, against 0 for HomeScene and for the Escape key, is the only difference
			// between the two reloads.
			GameManager._ReoladingIndex=1;
			 Application.LoadLevel (Application.loadedLevel);
		}

		void HomeScene()
		{
			GameManager._ReoladingIndex =0;
			Application.LoadLevel (Application.loadedLevel);
		}
		#endregion

	}
}
