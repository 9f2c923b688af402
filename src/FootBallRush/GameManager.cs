using UnityEngine;
using System.Collections;


namespace FootBallRush
{
	/// <summary>
	/// Idle while no run goes on: before the first start and after death.
	/// </summary>
	public enum eGameState
	{
		Idle,
		Start,
		Running
	}

	public class FPS: MonoBehaviour{
		public int _NeededFPS = 50;
		// Use this for initialization
		void Start () {
			// Applied once at Start; later edits to the field have no effect.
			Application.targetFrameRate = _NeededFPS;
		}
	}
	public class GameManager : MonoBehaviour {
		
		public eGameState _GameState;
		public PlayerController _PlayerController = null;
		
		public ScreenManager sMainScreenManager = null;
		public LifeManager _LifeManager = null;
		[HideInInspector]
		public GameHUDManager sGameHUDManager = null;
		
		//The in-game score, a.k.a how long the player has survived since the game began
		public GUIText _ScoreText;
		public SoundHandler _SoundHandler;
		[HideInInspector]
		public bool _IsLifeEffectRunning = false;
		[HideInInspector]
		public float mStartingTime;
		public float mTimePassed=0;
		//just incminument every new level to keep trance of current level
		public static int _ReoladingIndex = 0; 
		
		private	float mPausedTime;
		public static GameManager instance = null;
		void Awake()
		{
			instance = this;
			
			//if for any reason the out of game scene must not reload just game logics must be set 
			if(_ReoladingIndex == 0)
			{
				//set the only active screen in game scene
				sMainScreenManager.LoadScreen("MainMenu");
			}
			
			// Index 0 opens the menu, 1 starts play directly; other values do neither.
			if(_ReoladingIndex == 1)
			{
				//the fresh menu must be awake before it starts the game
				sMainScreenManager.LoadScreen("MainMenu");
				MainMenuManager.instance.StartGame();
			}
		}
	
		//start the game, just starts the timer for us, and change game state to start
		//starting game sets timer to zero and starts the game
		public void GameStartEvent()
		{
			mStartingTime = Time.time;
			_GameState = eGameState.Start;
			
			_PlayerController.StartStartingAnimation();
			
			_SoundHandler.PlayClip(4);//start   
			_SoundHandler.PlayClip(2);
		}
		
		public void GameReviveEvent()
		{
			print(" resume " + mStartingTime);
			// Moves the start forward by the paused span so the pause isn't scored, e.g. start 10,
			// paused at 30, revived at 45 gives start 25 and 20 seconds at time 45. SetPausedTime
			// must run first.
			mStartingTime+=Time.time-mPausedTime;
			_GameState = eGameState.Start;
			_PlayerController.StartStartingAnimation();
			
			_SoundHandler.PlayClip(4);//start   
			_SoundHandler.PlayClip(2);
		}
		
		public void SetPausedTime()
		{
			mPausedTime=Time.time;
		}
		
		// Update is called once per frame
		void Update () {
			// The score only advances while Running; the Start state set by the events alone does
			// not advance it.
			if(this._GameState==eGameState.Running)
			{
	            //update our play time
				this.mTimePassed=Time.time-mStartingTime;
				
				if(_ScoreText!=null)
				{
					//Adding empty string due to convert float to string
					_ScoreText.text=string.Empty+Mathf.Ceil(mTimePassed); //show integer players play time
				}
	       	}
		}
		
		
		public void ResetLifeEffect()
		{
			StartCoroutine(resetingLifeEffect());
		}
		
		IEnumerator resetingLifeEffect()
		{
			// Each call runs its own timer, so overlapping calls clear the flag separately.
			yield return new WaitForSeconds(2.0f);
			_IsLifeEffectRunning=false;
		}

		
		public float FinalScore
		{
			get
			{
				return mTimePassed;
			}
			set
			{
				mTimePassed=value;
			}
		}
	}
}
