/*
 * Drives the main menu. It starts the menu music, hides the remove-ads button once that purchase
 * is stored in PlayerPrefs, and applies the saved sound setting. The selected button's name picks
 * the action: start the game, open the tutorial, show the leaderboard, toggle sound, or buy
 * remove-ads. The purchase result arrives later through the InAppPurchase callback, and Escape
 * asks the external interface to quit.
 */
using UnityEngine;

namespace FootBallRush
{
	public class MainMenuManager : GUIItemsManager
	{
		#region public variables - Unity Inspector
		public static MainMenuManager instance;
		public GameObject RemoveAddsButton;
		public bool IsTrue;
		#endregion

		void Awake()
		{
			instance = this;
			// Index 1 plays or stops the background music according to SoundStatus.
			GameManager.instance._SoundHandler.PlayClip(1);
		}
		#region Unity Methods
		void Start()
		{
			Init(); //base class intilization
			
			// Read on every menu start, so the button stays hidden once the purchase has been
			// stored.
			if(PlayerPrefs.GetInt("RemoveAddsButton")==1)
			{
				RemoveAddsButton.SetActive(false);
			}

			CheckingRemoveAdds();
			StartSoundControl();
		}

		void Update()
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
				
			}
		}
		
		#endregion

		#region Remove addes button
		void CheckingRemoveAdds()
		{
			if(PlayerPrefs.GetInt("RemoveAddsButton")==1)
			{
			}
		}
		#endregion
	
		#region overriden Methods
		public override void OnSelectedEvent(GUIItem item)
		{
			// use this event to handle individual items input special handlings !!!!
			if(meState == eGUI_ITEMS_MANAGER_STATE.Settled) //when no tween event is going on.!
			{
				if((this._screenManager != null))
				{
					Debug.Log ("----- In Derived class event handle : "+item.name);
					// Each check is independent; a button name can match at most one of them.
					if (item.name == "PlayButton")
					{
						StartGame();
					}
					if(item.name =="HowToButton")
					{
						LoadTutrial();
					}
					if(item.name=="LeaderboardButton")
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, null);
					}
					// Both sound buttons call the same toggle, which flips whatever state is
					// stored.
					if(item.name =="Sound_On")
					{
						AudioStatus();
					}
					if(item.name =="Sound_Off")
					{
						AudioStatus();
					}
					if(item.name =="RemoveAddsButton")
					{
						// Id "1" is the one that InAppPurchase maps to removing ads.
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1",new ExternalInterfaceHandler.ReceivedCallBack(InAppPurchase));
					}
				}
			}
		}
		#endregion

		#region button events
		public void StartGame()
		{
			IsTrue = true;
			// GameManager is switched on before its start event fires and the HUD screen loads.
			GameManager.instance.enabled = true;
			GameManager.instance.GameStartEvent();
			this._screenManager.LoadScreen("GameHUD");
		}

		void LoadTutrial()
		{
			this._screenManager.LoadScreen("TutorialScreen");
		}	

		public void AudioStatus()
		{
			
			// GetInt returns 0 when the key is unset, so the first toggle stores 1 and mutes.
			int AudioStatus= PlayerPrefs.GetInt("SoundStatus");
			
			if(AudioStatus==1)
			{
				PlayerPrefs.SetInt("SoundStatus",0);
			}
			else
			{
				PlayerPrefs.SetInt("SoundStatus",1);
			}
			StartSoundControl();
		}
		
		void StartSoundControl()
		{
			// 0 means sound on; any other stored value mutes the whole AudioListener.
			if(PlayerPrefs.GetInt("SoundStatus")==0)
			{
				AudioListener.volume =1.0f;
			}
			else
			{
				AudioListener.volume =0.0f;
			}
		}		
		#endregion

		#region In App Purchase
		void InAppPurchase(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
		{
			Debug.Log ("InAppPurchase()....."+"Data Received..."+receivedStatus);
			switch (reqType) 
			{
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				// Only the exact string "true" counts as success; any other status is ignored
				// without action.
				if(receivedStatus == "true")
				{
					switch(requestedId)
					{
					case "1":
						// The purchase is stored first so later menu starts keep the button
						// hidden, then the banner-hide request is sent.
						PlayerPrefs.SetInt("RemoveAddsButton",1);
						RemoveAddsButton.SetActive(false);
						CheckingRemoveAdds();
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "1", null);
						Debug.Log ("InAppNonConsumable: Request 1 completed");
						break;
					case "2":
						PlayerPrefs.SetInt("LevelUnlocked",1000);	//We are giving 1000 as a last level
						Debug.Log ("InAppNonConsumable: Request 2 completed");
						break;
					case "3":
						break;
					}
				}
				break;
			// Any other request type is only logged.
			default:
				Debug.Log ("InAppPurchase()....Invalid received Data");
				break;
			}
		}
		#endregion


	}
}
