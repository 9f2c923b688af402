using FootBallRush;
using UnityEngine;

/// <summary>
/// The game's one level, made as its scene would make it: each object, its components and their inspector
/// values. Art and sound are blank placeholders with names.
/// </summary>
public static class Level
{
	/// <summary>
	/// Order matters: every GameObject.Find here runs while all screens are still active, and they
	/// are hidden only at the end.
	/// </summary>
	public static void Build()
	{
		#region game manager
		GameObject managerObject = new GameObject("GameManager");
		GameManager manager = managerObject.AddComponent<GameManager>();
		managerObject.AddComponent<FPS>();
		// This source plays the menu tune and is also the sound handler's background source, so
		// the tests see MenuTune playing at start.
		AudioSource music = Make<AudioSource>("Music", managerObject);
		music.clip = Sound("MenuTune");
		manager._SoundHandler = new SoundHandler
		{
			_GameTuneClip = Sound("GameTune"), _ButtonClip = Sound("Button"), _CoinCollectClip = Sound("Coin"),
			_StartAudio = Sound("Start"), _CollidedClip = Sound("Collided"), _ExtraLifeWon = Sound("ExtraLife"),
			_DeathClip = Sound("Death"), _BgSource = music, _ClipSource = Make<AudioSource>("Clips", managerObject)
		};
		Texture filledLife = Art("FilledLife");
		// Three lives match the three HUD icons, and three obstacle hits end a run.
		manager._LifeManager = new LifeManager { _LifeCount = 3, _FilledLife = filledLife, _EmptyLife = Art("EmptyLife") };
		#endregion

		#region player
		GameObject player = new GameObject("Player");
		manager._PlayerController = player.AddComponent<PlayerController>();
		// With speed 20 and a starting time of 1, the tests see z=30 after 2.5 seconds, which is
		// 1.5 seconds at 20.
		manager._PlayerController._StartingTime = 1;
		// The tests see rolling barricades cost nothing right after a slide and cost a life again
		// after 1.1 seconds.
		manager._PlayerController._SlidingTime = 1;
		manager._PlayerController._ShieldTime = 5;
		manager._PlayerController._Speed = 20;
		CollisionManager collisions = player.AddComponent<CollisionManager>();
		player.AddComponent<Collider>();
		// These lifetimes match the tests: a coin effect is gone within 0.6 seconds, and the
		// shield effect lasts as long as the 5-second shield.
		collisions._CoinParticle = Particle("CoinParticle", 0.5f);
		collisions._ShieldParticle = Particle("ShieldParticle", 5);
		#endregion

		#region path pool: three pieces, each with coins, obstacles, a shield power and its end
		PathPoolManager pool = new GameObject("PathPool").AddComponent<PathPoolManager>();
		// A PathEnd hit moves a path through this pool, so the pool must be set before play.
		collisions.sPathPoolManager = pool;
		pool._PathLength = 100;
		pool._Paths = new Transform[3];
		for(int i = 0; i < pool._Paths.Length; i++)
		{
			GameObject path = Make("Path" + i, pool.gameObject);
			// Pieces lie end to end at z 0, 100 and 200. Each PathEnd sits at local z 100, the far
			// end of its own piece.
			path.transform.localPosition = new Vector3(0, 0, i * pool._PathLength);
			pool._Paths[i] = path.transform;
			for(int coin = 0; coin < 5; coin++)
				Thing("Coin", "Coin", path, 10 + coin * 5);
			Thing("roll_barricade", "Obstacle", path, 40);
			Thing("roll_barricade1", "Obstacle", path, 55);
			Thing("Wall", "Obstacle", path, 70);
			Thing("Shield", "Respawn", path, 85);
			Thing("PathEnd", "PathEnd", path, 100);
		}
		#endregion

		#region screens, all hidden until the game manager shows one
		ScreenManager screens = new GameObject("Screens").AddComponent<ScreenManager>();
		manager.sMainScreenManager = screens;

		MainMenuManager menu = MakeScreen<MainMenuManager>("MainMenu", screens, "PlayButton", "HowToButton", "LeaderboardButton", "Sound_On", "Sound_Off", "RemoveAddsButton");
		// Find sees only active objects, so this works only because the menu has not been hidden
		// yet.
		menu.RemoveAddsButton = GameObject.Find("RemoveAddsButton");
		ScaleUpScaleDown pulse = Make<ScaleUpScaleDown>("Logo", menu.gameObject);
		pulse.gameObject.AddComponent<GUITexture>().texture = Art("Logo");
		pulse.MinValue = new Vector3(1, 1, 1);
		pulse.MaxValue = new Vector3(1.2f, 1.2f, 1);
		pulse.upSpeed = pulse.downSpeed = 0.4f;
		pulse.delayTime = 1;

		GameHUDManager hud = MakeScreen<GameHUDManager>("GameHUD", screens);
		hud._ScoreText = manager._ScoreText = Make<GUIText>("Score", hud.gameObject);
		hud._Life1 = Image("Life1", hud, filledLife).gameObject;
		hud._Life2 = Image("Life2", hud, filledLife).gameObject;
		hud._Life3 = Image("Life3", hud, filledLife).gameObject;
		hud._ProgressBar = Image("Bar", hud, Art("Bar")).transform;
		// The y scale starts at 0, and collected coins fill it.
		hud._ProgressBar.localScale = new Vector3(0.05f, 0, 1);

		MakeScreen<ResumePlayScript>("ResumePlay", screens, "Yes", "No");
		Make<GUIText>("Tap", MakeScreen<TabToPlayScript>("TabToPlay", screens).gameObject).text = "tap to play";

		GameOverScreen gameOver = MakeScreen<GameOverScreen>("GameOverScreen", screens, "ReloadButton", "HomeButton", "ShareButton");
		gameOver.CurrentDistance = Make<GUIText>("CurrentDistance", gameOver.gameObject);
		gameOver.HighestDistance = Make<GUIText>("HighestDistance", gameOver.gameObject);

		TutorialScreen tutorial = MakeScreen<TutorialScreen>("TutorialScreen", screens, "PrevButton", "NextButton");
		tutorial._TutorialTextures = new[] { Art("Page1"), Art("Page2"), Art("Page3"), Art("Page4"), Art("Page5") };
		tutorial._TextImage = Image("Page", tutorial, tutorial._TutorialTextures[0]);
		tutorial._HandAssets = new TutorialHand
		{
			_HandTexture = Art("Hand"),
			_HandRect = new[] { new Rect(130, 300, 60, 60), new Rect(130, 100, 60, 60), new Rect(200, 200, 60, 60), new Rect(60, 200, 60, 60) },
			_HandInitYPos = new float[4],
			_SpeedToMove = 200,
			_SpeedToFade = 1
		};

		// These two Finds must run before the loop below hides everything.
		screens._Screens = new[] { menu.gameObject, hud.gameObject, GameObject.Find("ResumePlay"), GameObject.Find("TabToPlay"), gameOver.gameObject, tutorial.gameObject };
		foreach(GameObject screen in screens._Screens)
			screen.SetActive(false);
		#endregion
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static T Make<T>(string name, GameObject parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static T MakeScreen<T>(string name, ScreenManager screens, params string[] buttons) where T : GUIItemsManager, new()
	{
		// The screen is parented under the screen manager, so hiding the manager's list hides its
		// buttons with it.
		T screen = Make<T>(name, screens.gameObject);
		screen._screenManager = screens;
		foreach(string button in buttons)
			Make<GUIItem>(button, screen.gameObject);
		return screen;
	}

	static GUITexture Image(string name, Component screen, Texture texture)
	{
		GUITexture image = Make<GUITexture>(name, screen.gameObject);
		image.texture = texture;
		return image;
	}

	static void Thing(string name, string tag, GameObject path, float z)
	{
		// The host's "hit" needs a Collider on the target, and tags let it find the target by tag
		// too.
		GameObject thing = Make<Collider>(name, path).gameObject;
		thing.tag = tag;
		thing.transform.localPosition = new Vector3(0, 0, z);
	}

	static GameObject Particle(string name, float lifeTime)
	{
		GameObject particle = new GameObject(name);
		particle.AddComponent<DestroyAfterTime>()._LifeTime = lifeTime;
		// The particle is made at the root and not under the player.
		Engine.Prefab(particle);
		return particle;
	}

	static Texture Art(string name)
	{
		// Only the name is set, and the host prints that name.
		return new Texture { name = name };
	}

	static AudioClip Sound(string name)
	{
		return new AudioClip { name = name };
	}
}
