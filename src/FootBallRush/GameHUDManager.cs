/*
 * Runs the in-game HUD. On Start it registers itself with GameManager and hands over its score
 * text and its three life icons for LifeManager to update. The coin progress bar is drawn by
 * scaling a Transform on y and moving it along a straight line between a full and an empty
 * position, so it shrinks toward a fixed point. CollisionManager drives the bar through
 * UpdateProgress and ReloadBar.
 */
using UnityEngine;

namespace FootBallRush
{
	public class GameHUDManager : GUIItemsManager
	{

		#region public variables - Unity Inspector
		public GUIText _ScoreText;
		public static GameHUDManager instance;

		public GameObject _Life1;
		public GameObject _Life2;
		public GameObject _Life3;
		public Transform _ProgressBar;
		#endregion
		
		#region private variables - nice to have
		GameManager sGameManager;
		/// <summary>
		/// Reused for every scale and position write so no new vector is built per call.
		/// </summary>
		Vector3 mvCalcDummy = new Vector3(0,0,0);
		/// <summary>
		/// Bar endpoints: y scale 0.2 sits at y position 0.65 when full, and scale 0.01 sits at
		/// 0.558 when empty.
		/// </summary>
		float mInitialScale = 0.2f;
		float mInitialYPos = 0.65f;
		float mFinalScale = 0.01f;
		float mFinalPos = 0.558f;
		#endregion


		void Awake()
		{
			_ScoreText.text = string.Empty;
		}


		void Start()
		{
			Init(); //base class intilization

			#region game specific inits
			instance = this;
			sGameManager = GameManager.instance;
			sGameManager._ScoreText = _ScoreText;
			sGameManager._LifeManager._Life1 = _Life1;
			sGameManager._LifeManager._Life2 = _Life2;
			sGameManager._LifeManager._Life3 = _Life3;
			sGameManager.sGameHUDManager = this;
			#endregion
		}



		void Update()
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				this._screenManager.LoadScreen ("MainMenu");
				// Going back to the menu reloads the whole level at index 0, the home screen, as
				// GameOverScreen does.
				GameManager._ReoladingIndex= 0;
				Application.LoadLevel (Application.loadedLevel);
			}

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
				}
			}
		}

		#endregion

		#region public Methods

		public void UpdateProgress(float comp_percentage)
		{
			if(_ProgressBar != null)
			{
				// Scale is the fraction times 0.2. At 0.5 the scale is 0.1, and
				// LinearRelationValue places it at about 0.602, since the slope is 0.092/0.19,
				// roughly 0.484.
				mvCalcDummy.Set (_ProgressBar.localScale.x, mInitialScale * comp_percentage, _ProgressBar.localScale.z);
				_ProgressBar.localScale = mvCalcDummy; 
				_ProgressBar.position = new Vector3(_ProgressBar.position.x,
				                                    LinearRelationValue(mInitialScale, mInitialYPos, mFinalScale, mFinalPos, _ProgressBar.localScale.y),
				                                    _ProgressBar.position.z);
			}
		}

		public void ReloadBar()
		{
			print ("reload happen");
			// Puts the bar back at its empty endpoint, scale 0.01 at y 0.558, when
			// CollisionManager grants a life.
			mvCalcDummy.Set (_ProgressBar.localScale.x, mFinalScale, _ProgressBar.localScale.z);
			_ProgressBar.localScale = mvCalcDummy; 
			mvCalcDummy.Set (_ProgressBar.position.x, mFinalPos, _ProgressBar.position.z);
			_ProgressBar.position = mvCalcDummy;
		}

		#endregion

		#region private Methods
		float LinearRelationValue(float initXValue, float initYValue, float finalXValue, float finalYValue, float CurrentXValue)
		{
			// Slope of the line through the two points; the two x values must differ or the
			// division is by zero.
			float mSlope = ((finalYValue - initYValue) / (finalXValue - initXValue));
			return (mSlope * (CurrentXValue - initXValue)) + initYValue;
		}
		#endregion
	}
}
