/*
 * Pages through tutorial images with Next and Prev buttons and animates a hand hint on the first
 * four pages. _index picks both the texture and the TutorialIndex page; stepping below 0 or past 4
 * returns to the main menu, and page 4 shows its image without the hand. Each frame the hand's
 * rect slides toward a per-page target while its alpha fades out. On fade-out, ResetHand restores
 * the start positions saved in Start, so the hint loops.
 */
using UnityEngine;

namespace FootBallRush
{
	public class TutorialScreen : GUIItemsManager
	{
		#region public variables - Unity Inspector
		public Texture[] _TutorialTextures;
		public GUITexture _TextImage;
		public TutorialHand _HandAssets;
		public TutorialIndex _TutorialScreenIndex;
		#endregion
		
		#region private variables - nice to have
		/// <summary>
		/// Starts at 0, the first page.
		/// </summary>
		int _index;
		/// <summary>
		/// These factors scale rects from a 320x480 layout to the real screen size; they are read
		/// at Start, as the engine answers no screen size while the object is created.
		/// </summary>
		float fwidthFactor;
		float fheightFactor;
		#endregion

		#region Handling Unity Methods
		void Start()
		{
			Init(); //base class intilization
			fwidthFactor = Screen.width / 320f;
			fheightFactor = Screen.height / 480f;

			// Entries 0 and 1 save y and entries 2 and 3 save x, matching the axis along which
			// each page's hand moves.
			_HandAssets._HandInitYPos[0]=_HandAssets._HandRect[0].y;
			_HandAssets._HandInitYPos[1]=_HandAssets._HandRect[1].y;
			_HandAssets._HandInitYPos[2]=_HandAssets._HandRect[2].x;
			_HandAssets._HandInitYPos[3]=_HandAssets._HandRect[3].x;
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
					if(item.name=="NextButton")
					{
						MoveToPage(1);
					}

					else if(item.name == "PrevButton")
					{
						MoveToPage(-1);
					}
				}
			}
		}

		void MoveToPage(int dir)
		{
			_index +=dir;
			// Index 4 has no case, so _TutorialScreenIndex keeps its page-3 value; the hand is
			// hidden through _isTutorialOFF instead.
			switch(_index)
			{
			case 0: _TutorialScreenIndex = TutorialIndex._Screen1;
				break;
			case 1: _TutorialScreenIndex = TutorialIndex._Screen2;
				break;
			case 2: _TutorialScreenIndex = TutorialIndex._Screen3;
				break;
			case 3: _TutorialScreenIndex = TutorialIndex._Screen4;
				break;
			}
				
			// Leaving the range loads the menu, but _index keeps the stepped value; Prev on page
			// 0, for example, leaves it at -1. Index 4 reads a fifth texture, so _TutorialTextures
			// needs at least five entries.
			if (_index < 0 || _index > 4) {
				this._screenManager.LoadScreen("MainMenu");
			}
			else
				_TextImage.texture = _TutorialTextures [_index];

			if(_index == 4)
			{
				_HandAssets._isTutorialOFF = true;
			}
			else
			{
				ResetHand();
				_HandAssets._isTutorialOFF = false;
			}

		}
		
		#endregion

		#region Hand Variables
		void Update()
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				this._screenManager.LoadScreen ("MainMenu");
			}

			if(_HandAssets._isTutorialOFF)
				return;
			if(_TutorialScreenIndex == TutorialIndex._Screen1)
			{
				// MoveTowards moves at most _SpeedToMove times deltaTime per frame and stops at
				// the target without overshooting.
				_HandAssets._HandRect[0].y = Mathf.MoveTowards (_HandAssets._HandRect[0].y, 0, _HandAssets._SpeedToMove * Time.deltaTime);
			}
			else if(_TutorialScreenIndex == TutorialIndex._Screen2)
			{
				_HandAssets._HandRect[1].y = Mathf.MoveTowards (_HandAssets._HandRect[1].y, 768, _HandAssets._SpeedToMove * Time.deltaTime);
			}
			else if(_TutorialScreenIndex == TutorialIndex._Screen3)
			{
				_HandAssets._HandRect[2].x = Mathf.MoveTowards (_HandAssets._HandRect[2].x, 0, _HandAssets._SpeedToMove * Time.deltaTime);
			}
			else if(_TutorialScreenIndex == TutorialIndex._Screen4)
			{
				_HandAssets._HandRect[3].x = Mathf.MoveTowards (_HandAssets._HandRect[3].x, 900, _HandAssets._SpeedToMove * Time.deltaTime);
			}

			// Fading runs alongside the movement. With _SpeedToFade 1 and full alpha, the hand
			// fades in about one second, then jumps back and reappears opaque.
			_HandAssets._HandColor.a =  Mathf.MoveTowards (_HandAssets._HandColor.a, 0, _HandAssets._SpeedToFade * Time.deltaTime);

			if(_HandAssets._HandColor.a <0.01f)
			{
				ResetHand();
			}
		}

		
		void OnGUI()
		{
			if(_HandAssets._isTutorialOFF)
				return;
			// GUI.color tints the drawn texture, including the fading alpha.
			GUI.color = _HandAssets._HandColor;
			if(_TutorialScreenIndex == TutorialIndex._Screen1)
				GUI.DrawTexture(ResolutionHelper(_HandAssets._HandRect[0]),_HandAssets._HandTexture);
			else if(_TutorialScreenIndex == TutorialIndex._Screen2)
				GUI.DrawTexture(ResolutionHelper(_HandAssets._HandRect[1]),_HandAssets._HandTexture);
			else if(_TutorialScreenIndex == TutorialIndex._Screen3)
				GUI.DrawTexture(ResolutionHelper(_HandAssets._HandRect[2]),_HandAssets._HandTexture);
			else if(_TutorialScreenIndex == TutorialIndex._Screen4)
				GUI.DrawTexture(ResolutionHelper(_HandAssets._HandRect[3]),_HandAssets._HandTexture);
		}
		void ResetHand()
		{
			_HandAssets._HandRect[0].y=_HandAssets._HandInitYPos[0];
			_HandAssets._HandRect[1].y=_HandAssets._HandInitYPos[1];
			_HandAssets._HandRect[2].x=_HandAssets._HandInitYPos[2];
			_HandAssets._HandRect[3].x=_HandAssets._HandInitYPos[3];
			// Resets to opaque white, not to the grey set as the field's default.
			_HandAssets._HandColor=new Color(1,1,1,1);
		}
		#endregion

		Rect ResolutionHelper(Rect rect)
		{
			// Example: on a 640x960 screen both factors are 2, so the rect (10, 20, 50, 50)
			// becomes (20, 40, 100, 100).
			return new Rect(rect.x*fwidthFactor,rect.y*fheightFactor,rect.width*fwidthFactor,rect.height*fheightFactor);
		}
	}

	/// <summary>
	/// Hand pages, in the order that _index 0 to 3 selects them.
	/// </summary>
	public enum TutorialIndex
	{
		_Screen1,
		_Screen2,
		_Screen3,
		_Screen4
	}

	[System.Serializable]
	public class TutorialHand{
		public Texture _HandTexture;
		public Rect[] _HandRect;						//Screen1 - G1 (0, 0) ; Screen2 - G2 (0, 768) ; Screen3 - S1 (0, 0) ;Screen4 - S2 (900, 0)
		public float[] _HandInitYPos;
		public bool	  _isTutorialOFF;
		public Color  _HandColor = new Color(0.5f,0.5f,0.5f);
		public float _SpeedToMove;
		public float _SpeedToFade;
	}
}
