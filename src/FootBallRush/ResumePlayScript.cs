/*
 * Offers a revive after a crash. Yes requests a video ad through ExternalInterfaceHandler, while
 * No goes straight to the game-over screen. The ad result comes back through ShowVideoAds: a
 * "true" status loads the TabToPlay screen, and any other status loads the game-over screen.
 * TabToPlayScript later calls ForResumePlay through the static instance, which re-enables the
 * player, fires GameManager's revive event and returns to the HUD.
 */
using UnityEngine;

namespace FootBallRush
{
	//___________________ Video Ads ___________________________
	
	 
	public class ResumePlayScript : GUIItemsManager 
	{
		#region public variables - Unity Inspector
		public static ResumePlayScript instance;
		#endregion
		
		#region private variables - nice to have
		bool mbVideoAdInProcess;
		public bool Istrue;
		#endregion


		void Awake()
		{
			// Set in Awake so TabToPlayScript can reach this screen through the static field; Init
			// also runs here rather than in Start.
			instance = this;
			Init();
			GameManager.instance._ScoreText.text = string.Empty ;
		}

		void Start()
		{
			mbVideoAdInProcess = false;
		}
		
		#region overriden Methods
		public override void OnSelectedEvent(GUIItem item)
		{
			// use this event to handle individual items input special handlings !!!!
			if(meState == eGUI_ITEMS_MANAGER_STATE.Settled) //when no tween event is going on.!
			{
				if((this._screenManager != null))
				{
					if(item.name =="Yes")
					{
						//Show video ad through the external interface
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads, string.Empty, new ExternalInterfaceHandler.ReceivedCallBack(ShowVideoAds));
					}
					if(item.name =="No")
					{	
						this._screenManager.LoadScreen("GameOverScreen");
					}
				}
			}
		}
		#endregion

		public void ForResumePlay()
		{
				// The player is re-enabled before the revive event fires and the HUD loads.
				PlayerController.instance.enabled = true;
				GameManager.instance.GameReviveEvent();
				this._screenManager.LoadScreen ("GameHUD");
		}

		//---------External Interface-----------
		#region Video Ad 
		void ShowVideoAds(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
		{
			Debug.Log ("ShowVideoAds()....."+"Data Received..."+receivedStatus);
			switch (reqType) 
			{
			case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
				mbVideoAdInProcess  = false;
				// Only the exact string "true" means the ad was watched; anything else counts as
				// aborted.
				if(receivedStatus == "true")
				{
					Istrue=true;
					print(" ---   "+mbVideoAdInProcess);
					OnVideoAdWatched();
				}
				else
				{
					OnVideoAdAborted();
				}
				break;
			default:
				break;
			}
		}

		void OnVideoAdWatched()
		{
			mbVideoAdInProcess = true;
			this._screenManager.LoadScreen("TabToPlay");
			Debug.Log ("Called during video watched................................................");
		}
		
		void OnVideoAdAborted()
		{
			mbVideoAdInProcess = false;
			this._screenManager.LoadScreen("GameOverScreen");
			Debug.Log ("Called during video abort.................................................");
			
		}
		#endregion
	}
}
