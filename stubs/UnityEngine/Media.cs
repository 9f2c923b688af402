// Stand-in for the Unity engine, not Unity itself: the renderer, the audio device and the physics, reduced to
// the state that the host shows. Textures and audio clips are blank placeholders with names.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	/// <summary>
	/// The host tells the player's object of a trigger entered through SendMessage("OnTriggerEnter", collider).
	/// </summary>
	public class Collider : Component
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// The clips played, in order, for the host to show and clear.
		/// </summary>
		public static List<string> sPlayed = new List<string>();

		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			sPlayed.Add(clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			sPlayed.Add(oneShot.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class GUI
	{
		/// <summary>
		/// What was drawn in the current frame, for the host to show.
		/// </summary>
		public static List<(Rect position, Texture image, Color color)> sDrawn = new List<(Rect, Texture, Color)>();

		public static Color color = new Color(1, 1, 1);

		public static void DrawTexture(Rect position, Texture image)
		{
			sDrawn.Add((position, image, color));
		}
	}
}
