/*
 * Plays game audio chosen by an integer index and reads PlayerPrefs SoundStatus on every call,
 * where 0 means sound on. Indexes 1, 4 and 8 act on the background source: 1 plays or stops its
 * current clip, 4 switches it to the game tune after the start sound, and 8 stops it. The other
 * indexes play a one-shot effect on the clip source, or stop that source when sound is off. An
 * unknown index does nothing.
 */
using UnityEngine;


namespace FootBallRush
{
	[System.Serializable]
	public class SoundHandler {
		
		#region public variables
		public AudioClip	_GameTuneClip;			// MusicClip
		public AudioClip	_ButtonClip;			// Button clip
		public AudioClip	_CoinCollectClip;		// Coin collect clip
		public AudioClip	_StartAudio;			// To start game	clip
		public AudioClip    _CollidedClip;			// Collided clip
		public AudioClip    _ExtraLifeWon;			// For winning lifes clip
		public AudioClip    _DeathClip;				// To play if collided second time	clip
		public AudioSource	_BgSource;				// to play instantiated music
		public AudioSource  _ClipSource;			// to play instantiated clip
		#endregion
		


		public void PlayClip(int index)
		{      
			
			if(index==1)
			{
				if(PlayerPrefs.GetInt("SoundStatus")==0)
				{
					_BgSource.audio.Play();
				}
				else
				{
					_BgSource.audio.Stop();	
				}
			}
			else if(index==2)
			{
				if(PlayerPrefs.GetInt("SoundStatus")==0)
				{				   
					_ClipSource.PlayOneShot(_StartAudio);
				}
				else
				{
					_ClipSource.Stop();
				}
			}		
			
			else if(index==3)
			{
				if(PlayerPrefs.GetInt("SoundStatus")==0)
				{
					_ClipSource.PlayOneShot(_CoinCollectClip);
				}
				else
				{
					_ClipSource.Stop();
				}
			}
			else if(index==4)
			{
				// When sound is off, index 4 leaves the background source untouched.
				if(PlayerPrefs.GetInt("SoundStatus")==0)
				{
					_BgSource.audio.Stop();
					// Recurses into index 2 to play the start sound once, and then loops back here
					// to swap the music clip.
					PlayClip(2);
					_BgSource.audio.clip=_GameTuneClip;
					_BgSource.audio.Play();
					
				}
			}
			else if(index==5)
			{
				if(PlayerPrefs.GetInt("SoundStatus")==0)
				{
					_ClipSource.PlayOneShot(_ExtraLifeWon);
				}
				else
				{
					_ClipSource.Stop();
				}
			}
			else if(index==6)
			{
				if(PlayerPrefs.GetInt("SoundStatus")==0)
				{
					_ClipSource.PlayOneShot(_CollidedClip);
				}
				else
				{
					_ClipSource.Stop();
				}
			}
			else if(index==7)
			{
				if(PlayerPrefs.GetInt("SoundStatus")==0)
				{
					_ClipSource.PlayOneShot(_DeathClip);
				}
				else
				{
					_ClipSource.Stop();
				}
			}
			else if(index==8)
			{
				if(PlayerPrefs.GetInt("SoundStatus")==0)
				{
					_BgSource.audio.Stop();
				}
			}
		}
	}
}
