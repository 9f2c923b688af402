using System;
using System.Globalization;
using System.IO;
using System.Linq;
using FootBallRush;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part: it starts the level and types the player's touches, one command a line, and after each
/// prints one line of what the player sees and hears.
/// </summary>
public static class Host
{
	static TextWriter sOutput;

	public static void Main()
	{
		Start(Console.Out);
		string command;
		// The loop stops when the game quits or when input runs out.
		while(Application.isPlaying && (command = Console.ReadLine()) != null)
			Run(command);
		// This quits only if the game has not quit already.
		if(Application.isPlaying)
			Application.Quit();
	}

	public static string Start(TextWriter output)
	{
		sOutput = output;
		// Platform requests become "platform: ..." lines, which the tests search for.
		DevicePlatform.sRequestArrived = (reqType, requestedId) => sOutput.WriteLine("platform: " + reqType + " " + requestedId);
		Engine.Start(Level.Build);
		return Show();
	}

	/// <summary>
	/// Runs one command and returns the line it printed: what is seen, or why nothing happened.
	/// </summary>
	public static string Run(string command)
	{
		// The line splits in two at most, so a name keeps any spaces it has.
		string[] words = command.Trim().Split(new[] { ' ' }, 2);
		string name = words.Length > 1 ? words[1] : "";
		// Name comes first, then tag, and only active objects are found.
		GameObject target = GameObject.Find(name) ?? GameObject.FindWithTag(name);
		float seconds;
		KeyCode key;
		// A tap without a name presses and releases at the same point, in two frames.
		if(words[0] == "tap" && name == "")
		{
			Mouse(true, 300);
			Mouse(false, 300);
		}
		else if(words[0] == "swipe" && name == "down")
		{
			// Pressing at y 600 and releasing at 200 is a downward drag of 400.
			Mouse(true, 600);
			Mouse(false, 200);
		}
		else if(words[0] == "tap" && target == null || words[0] == "hit" && (target == null || target.GetComponent<Collider>() == null))
			return Print("nothing active to " + words[0] + " is named " + name);
		else if(words[0] == "tap")
		{
			// The button flag is set before the frame, so scripts see the press together with
			// OnMouseDown.
			Input.sMouseButtonDown = true;
			Engine.Frame(() => target.SendMessage("OnMouseDown", null));
		}
		else if(words[0] == "hit")
			Engine.Frame(() => GameObject.Find("Player").SendMessage("OnTriggerEnter", target.GetComponent<Collider>()));
		else if(words[0] == "key" && Enum.TryParse(name, out key))
		{
			Input.sKeyDown = key;
			Engine.Frame(null);
		}
		else if(words[0] == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			// The 0.001 allowance keeps float rounding in the summed frame times from adding an
			// extra frame. Waiting also stops if the game quits.
			for(float end = Time.time + seconds; Application.isPlaying && Time.time < end - 0.001f;)
				Engine.Frame(null);
		}
		else
			return Print("unknown command: " + command + " (tap [NAME], swipe down, key NAME, hit NAME, wait SECONDS)");
		return Show();
	}

	static void Mouse(bool down, float y)
	{
		// This is x 320, the middle of a 640-wide screen.
		Input.mousePosition = new Vector3(Screen.width / 2, y, 0);
		Input.sMouseButtonDown = down;
		Input.sMouseButtonUp = !down;
		Engine.Frame(null);
	}

	static string Print(string line)
	{
		sOutput.WriteLine(line);
		return line;
	}

	static string Number(float value)
	{
		// At most four decimals, with a dot in every culture: 1f prints as "1" and 0.00125 as
		// "0.0013".
		return value.ToString("0.####", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The active screens and buttons, visible texts and images, the hand drawn, the run, the sound, and the
	/// clips played since the last line.
	/// </summary>
	static string Show()
	{
		if(!Application.isPlaying)
			return Print("the game has quit");
		// This assumes exactly one active path pool.
		PathPoolManager pool = Object.FindObjectsOfType<PathPoolManager>()[0];
		GameObject player = GameObject.Find("Player");
		string line = "t=" + Number(Time.time) + " fps=" + Application.targetFrameRate
			+ " | screens: " + string.Join(",", Object.FindObjectsOfType<GUIItemsManager>().Select(s => s.name))
			+ " | buttons: " + string.Join(",", Object.FindObjectsOfType<GUIItem>().Select(b => b.name))
			+ " | texts: " + string.Join(" ", Object.FindObjectsOfType<GUIText>().Where(t => !string.IsNullOrEmpty(t.text)).Select(t => t.name + "=\"" + t.text + "\""))
			+ " | images: " + string.Join(" ", Object.FindObjectsOfType<GUITexture>().Select(i => i.name + "=" + i.texture.name + "@" + Number(i.transform.localScale.y)))
			+ string.Concat(GUI.sDrawn.Select(d => " | drawn: " + d.image.name + " (" + Number(d.position.x) + "," + Number(d.position.y) + "," + Number(d.position.width) + "," + Number(d.position.height) + ") alpha=" + Number(d.color.a)))
			+ " | run: " + GameManager.instance._GameState + " " + PlayerController.instance._PlayerActionState + " z=" + Number(player.transform.position.z)
			+ " carrying: " + string.Join(",", player.GetComponentsInChildren<DestroyAfterTime>(false).Select(p => p.name))
			+ " paths: " + string.Join(" ", pool._Paths.Select(p => p.name + "@" + Number(p.position.z) + "(" + p.GetComponentsInChildren<Collider>(false).Count(c => c.tag == "Coin") + " coins)"))
			+ " effects: " + string.Join(",", Object.FindObjectsOfType<DestroyAfterTime>().Select(p => p.name))
			+ " | volume=" + Number(AudioListener.volume)
			+ " music: " + string.Join(",", Object.FindObjectsOfType<AudioSource>().Where(a => a.clip != null).Select(a => a.clip.name + (a.isPlaying ? " playing" : " stopped")))
			+ " | played: " + string.Join(",", AudioSource.sPlayed);
		// Clearing here means each line lists only the clips played since the previous line.
		AudioSource.sPlayed.Clear();
		return Print(line);
	}
}
