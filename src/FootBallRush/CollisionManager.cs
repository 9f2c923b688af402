/*
 * Sorts the player's trigger contacts by tag. Path ends make the path pool swap paths, and
 * obstacles are passed to PlayerController. Coin and power pickups are hidden, with a particle
 * effect spawned in their place. Coins also count toward an extra life: progress goes to the HUD
 * bar and lives go to LifeManager, both reached through GameManager.instance.
 */
using UnityEngine;

namespace FootBallRush
{
	public class CollisionManager : MonoBehaviour 
	{
		
		#region unity editor variables
		public PathPoolManager sPathPoolManager;
		public GUIText _CoinCountText;
		public GameObject _CoinParticle;
		public GameObject _ShieldParticle;
		#endregion
		
		#region private variables
		int mCoinCount;
		/// <summary>
		/// Coins needed per extra life; at 75 collected, the HUD receives 75/150 = 0.5.
		/// </summary>
		int mCoinNeededForLife = 150;
		int mCoinCollectedForLife = 0;
		#endregion
		
		PlayerController sPlayerController;
		GameManager sGameManager;
		
		void Start()
		{
			sGameManager = GameManager.instance;
			sPlayerController = this.GetComponent<PlayerController>();
		}
		
		
		
		void OnTriggerEnter(Collider other)
		{
			if(other.collider.tag == "PathEnd")
			{
				sPathPoolManager.SwapPaths();
			}
			
			else if(other.collider.tag == "Obstacle")
			{
				// Only these two barricades are passed by sliding under them; every other obstacle
				// always reaches CollidedWithObstacle.
				if(other.name == "roll_barricade" || other.name == "roll_barricade1")
				{
					if(sPlayerController._PlayerActionState == ePlayerActionState.Sliding)
					{
					}
					else
					{
						sPlayerController.CollidedWithObstacle(other);
						}
				}
				else
				//Trying to kill palyer at collision event, And game will resume only at yes from the player.
				sPlayerController.CollidedWithObstacle(other);
			
			}
			
			else if(other.collider.tag == "Coin") // FOR COIN COLLECT
			{
				CoinCollect(other.gameObject);
			}
			
			else if(other.collider.tag == "Respawn") 
			{
				PowerCollect(other);
			}
		}

		//For collecting coins
		void CoinCollect(GameObject coin)
		{		
			Instantiate(_CoinParticle, coin.transform.position, Quaternion.identity);
			coin.SetActive(false);
			// The setter adds rather than assigns, so assigning 1 counts one coin.
			SetCoinCount=1;
			
			//Playing Sound for coin collect
			sGameManager._SoundHandler.PlayClip(3);
		}

		void PowerCollect(Collider power)
		{
			// Parented at the local origin so that the shield effect moves with the player.
			GameObject shield = Instantiate(_ShieldParticle) as GameObject;
			shield.transform.parent = this.transform;
			shield.transform.localPosition = new Vector3(0,0,0);
			power.gameObject.SetActive(false);
			
			sPlayerController.CollidedWithPower();
		}

		public int SetCoinCount
		{
			get
			{
				return mCoinCount;
			}
			
			set
			{
				// mCoinCount keeps the running total, while the per-life counter restarts at 0
				// once it reaches 150. At that point one life is added and the progress bar is
				// reset.
				mCoinCount +=value;
				mCoinCollectedForLife +=value;
				sGameManager.sGameHUDManager.UpdateProgress((float)mCoinCollectedForLife/mCoinNeededForLife);
				
				if(mCoinCollectedForLife >= mCoinNeededForLife)
				{
					mCoinCollectedForLife = 0;
					
					sGameManager._LifeManager.IncrementLife(1);
					sGameManager.sGameHUDManager.ReloadBar();
				}
			}
		}
	}
}
