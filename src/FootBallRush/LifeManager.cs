/*
 * Keeps the player's life count, capped at three, and mirrors it on three GUI textures by filling
 * the first icons up to the count. IncrementLife plays the extra-life clip or the collision clip
 * depending on the sign of the change. It then pulses the icon that changed: the icon just filled
 * on a gain, the icon just emptied on a loss. The pulse is a scale sequence gated by GameManager's
 * _IsLifeEffectRunning flag.
 */
using UnityEngine;


namespace FootBallRush
{
	[System.Serializable]
	public class LifeManager{
		
		#region public variables		
		public int 			_LifeCount;
		public GameObject	_Life1;
		public GameObject	_Life2;
		public GameObject	_Life3;
		public Texture		_EmptyLife;
		public Texture		_FilledLife;
		#endregion
		
	

		public void IncrementLife(int value)
		{
			_LifeCount += value;
			if(value > 0)
			{
				GameManager.instance._SoundHandler.PlayClip(5);	//Plat extra life won clip
			}
			else if(value < 0)
			{
				GameManager.instance._SoundHandler.PlayClip(6);	//Play Collided clip
			}

			// Only the upper bound is clamped; a count below 0 matches no case, so the icons stay
			// as they were.
			if(_LifeCount > 3) //Limiting life count
			{
				_LifeCount = 3;
			}
			// Example: at 2 lives, IncrementLife(-1) gives 1, so icon 1 stays filled, icons 2 and
			// 3 turn empty, and _Life2, the icon just lost, pulses.
			switch (_LifeCount)
			{
				case 0:
				{
					_Life1.guiTexture.texture = _EmptyLife;
					_Life2.guiTexture.texture = _EmptyLife;
					_Life3.guiTexture.texture = _EmptyLife;

					// At zero only a loss pulses, on the first icon.
					if(value > 0)
					{}
					else if(value < 0)
					{
						ShowLifeEffect(_Life1);
					}
					break;
				}
				case 1:
				{
					_Life1.guiTexture.texture = _FilledLife;
					_Life2.guiTexture.texture = _EmptyLife;
					_Life3.guiTexture.texture = _EmptyLife;

					if(value > 0)
					{
						ShowLifeEffect(_Life1);
					}
					else if(value < 0)
					{
						ShowLifeEffect(_Life2);
					}
					break;
				}
				case 2:
				{
					_Life1.guiTexture.texture = _FilledLife;
					_Life2.guiTexture.texture = _FilledLife;
					_Life3.guiTexture.texture = _EmptyLife;

					if(value > 0)
					{
						ShowLifeEffect(_Life2);
					}
					else if(value < 0)
					{
						ShowLifeEffect(_Life3);
					}
					break;
				}
				case 3:
				{
					_Life1.guiTexture.texture = _FilledLife;
					_Life2.guiTexture.texture = _FilledLife;
					_Life3.guiTexture.texture = _FilledLife;
					
					// At three only a gain pulses; a loss can never land here.
					if(value > 0)
					{
						ShowLifeEffect(_Life3);
					}
					else if(value < 0)
					{
						
					}
					break;
				}
			}
		}


		void ShowLifeEffect(GameObject mLifeTexture)
		{
			if(GameManager.instance._IsLifeEffectRunning)
				return;
			GameManager.instance._IsLifeEffectRunning = true;

			CScaleTo	Zoomin	= mLifeTexture.AddComponent<CScaleTo>();
			CScaleTo	Zoomout	= mLifeTexture.AddComponent<CScaleTo>();
			CDelayTime	delay = mLifeTexture.AddComponent<CDelayTime>();
			CSequence sequence = mLifeTexture.AddComponent<CSequence>();
			
			// The zoom-out target is read before the sequence starts, so the icon grows to four
			// times its size in 0.1 s, holds for 0.1 s, then returns to its original scale.
			Zoomin.actionWith(mLifeTexture,  new Vector2(mLifeTexture.transform.localScale.x * 4, mLifeTexture.transform.localScale.y * 4),0.1f);
			Zoomout.actionWith(mLifeTexture, new Vector2(mLifeTexture.transform.localScale.x, mLifeTexture.transform.localScale.y), 0.1f);
			delay.actionWithDuration(0.1f);
			sequence.actionWithActions(new CAction[]{Zoomin, delay, Zoomout});
			sequence.runAction();
			
			GameManager.instance.ResetLifeEffect();
		}
	}
}
