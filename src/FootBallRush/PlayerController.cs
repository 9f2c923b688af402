using UnityEngine;

namespace FootBallRush
{
	public enum ePlayerActionState
	{
		Running,
		Sliding
	}

	public class PlayerController : MonoBehaviour
	{
		#region public variables - Unity Inspector
		public static PlayerController instance;
		public ePlayerActionState _PlayerActionState;
		public float _StartingTime = 1f;
		public float _SlidingTime = 1f;
		public float _ShieldTime = 5f;
		public float _Speed = 20f;
		#endregion

		#region private variables
		bool mbShieldOn;
		Vector3 mvTouchStart;
		#endregion

		void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// While the run goes on the player moves forward, and a downward swipe slides.
		/// </summary>
		void Update()
		{
			if(GameManager.instance._GameState != eGameState.Running)
				return;
			transform.position = transform.position + new Vector3(0, 0, _Speed * Time.deltaTime);

			if(Input.GetMouseButtonDown(0))
			{
				mvTouchStart = Input.mousePosition;
			}
			else if(Input.GetMouseButtonUp(0) && Input.mousePosition.y < mvTouchStart.y)
			{
				_PlayerActionState = ePlayerActionState.Sliding;
				Invoke("EndSlide", _SlidingTime);
			}
		}

		/// <summary>
		/// The player's start; the run counts once it is over.
		/// </summary>
		public void StartStartingAnimation()
		{
			Invoke("StartRunning", _StartingTime);
		}

		void StartRunning()
		{
			GameManager.instance._GameState = eGameState.Running;
		}

		void EndSlide()
		{
			_PlayerActionState = ePlayerActionState.Running;
		}

		/// <summary>
		/// Costs a life unless the shield is on; the last one ends the run and offers to resume it.
		/// </summary>
		public void CollidedWithObstacle(Collider obstacle)
		{
			if(mbShieldOn)
				return;
			GameManager sGameManager = GameManager.instance;
			sGameManager._LifeManager.IncrementLife(-1);
			if(sGameManager._LifeManager._LifeCount > 0)
				return;

			sGameManager._SoundHandler.PlayClip(7);	//death
			sGameManager._SoundHandler.PlayClip(8);	//stop music
			sGameManager._GameState = eGameState.Idle;
			sGameManager.SetPausedTime();
			enabled = false;
			sGameManager.sMainScreenManager.LoadScreen("ResumePlay");
		}

		public void CollidedWithPower()
		{
			mbShieldOn = true;
			Invoke("EndShield", _ShieldTime);
		}

		void EndShield()
		{
			mbShieldOn = false;
		}
	}
}
