using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes in build order, built in code from the scripts of src/, in place of Unity's scene
/// files. Art and sound are blank placeholders: named clips, and sprites that are only a SpriteRenderer.
/// </summary>
public static class GameScenes
{
	/// <summary>
	/// Guards Register, so a second call adds no scene twice.
	/// </summary>
	private static bool _registered;

	public static void Register()
	{
		if (_registered)
		{
			return;
		}
		_registered = true;
		// Scenes are added in build order, so TitleScreen comes first.
		Host.AddScene("TitleScreen", TitleScreen);
		Host.AddScene("LevelCanyon", LevelCanyon);
		Host.AddScene("EndingScene", EndingScene);
		Host.AddScene("Tutorial", () => Make("Tutorial", 0, 0).AddComponent<TutorialStart>());
		Host.AddScene("MapScene", WorldMap);
		// Both names build the same map: the Tutorial leads to MapScene, and the level end leads
		// to _scenes/WorldMapTest.
		Host.AddScene("_scenes/WorldMapTest", WorldMap);
	}

	private static void TitleScreen()
	{
		Make("Title", 0, 0).AddComponent<StartGame>();
		Music("title");
	}

	private static void EndingScene()
	{
		Make("Ending", 0, 0).AddComponent<RestartGame>();
		Music("ending");
	}

	private static void WorldMap()
	{
		GameObject walker = Make("Walker", 0, 0);
		walker.AddComponent<SpriteRenderer>();
		walker.AddComponent<Move2D>();
	}

	/// <summary>
	/// The player starts at the origin. Each of these is reached by its own keys: the bush (W), a water
	/// jug (S), the decor (A), the enemy (D), the exit (W+A), the level end (W+D) and the guard's sight
	/// (S+A).
	/// </summary>
	private static void LevelCanyon()
	{
		Make("GameState", 0, 0).AddComponent<GameStateController>();

		GameObject player = Make("Player", 0, 0, "Player");
		// Decor inside which the player stands is raised to this order plus one (2 + 5 + 1 = 8),
		// so it draws above the player.
		player.AddComponent<SpriteRenderer>().sortingOrder = 5;
		player.AddComponent<BoxCollider2D>();
		Rigidbody2D body = player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		player.AddComponent<PlayerController>();
		player.AddComponent<StealthController>();
		player.AddComponent<CharacterAnimController>();
		HydrationController hydration = player.AddComponent<HydrationController>();
		// Starts at half of the 100 maximum and drains 2 a second, so 49.96 is left after one 0.02
		// s frame.
		hydration.initHydration = 50;
		hydration.consumpPerUnit = 2;
		hydration.dehydrationDeathObject = DeathPrefab("DehydrationDeath");
		hydration.consumeSounds = Clips("drink");
		player.AddComponent<WaterJugAudioController>().consumeSounds = Clips("gulp");
		CaughtScript caught = player.AddComponent<CaughtScript>();
		caught.caughtDeathObject = DeathPrefab("CaughtDeath");
		caught.caughtSound = new AudioClip("caught");
		player.AddComponent<DeathController>();

		GameObject camera = Make("Main Camera", 0, 0, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraController>().player = body;

		GameObject bush = Box("Bush", 0, 5, "Bush");
		bush.AddComponent<Animator>();
		bush.AddComponent<AudioSource>();
		bush.AddComponent<BushAnimatorController>();
		BushAudioController rustle = bush.AddComponent<BushAudioController>();
		rustle.enterSounds = Clips("rustle-in");
		rustle.exitSounds = Clips("rustle-out");

		GameObject guard = Make("Guard", -8, -9);
		guard.AddComponent<SpriteRenderer>();
		// Turns the right direction onto up, a quarter turn about z, so the guard starts facing
		// +y.
		guard.transform.rotation = Quaternion.FromToRotation(Vector3.right, Vector3.up);
		// The first waypoint is the guard's own spot. At 4 units a second it reaches x -4 after 50
		// frames.
		guard.AddComponent<PatrolAiController>().waypoints = new[] { Make("Waypoint", -8, -9).transform, Make("Waypoint", -4, -9).transform };
		guard.AddComponent<GuardController>().visionCone = Make("VisionCone", -8, -9).AddComponent<MeshFilter>();

		// Starts at x 18, off camera. At moveSpeed 4 it covers 0.08 a frame once it chases.
		GameObject enemy = Make("Enemy", 18, 0);
		enemy.AddComponent<SpriteRenderer>();
		enemy.AddComponent<BoxCollider2D>();
		EnemyMove move = enemy.AddComponent<EnemyMove>();
		move.moveSpeed = 4;
		move.rotationSpeed = 5;
		enemy.AddComponent<EnemyController>();

		// Two jugs below the player, reached with S. A jug that is drunk leaves the scene.
		Make("Water", 0, -5, "Water").AddComponent<BoxCollider2D>();
		Make("Water", 0, -7, "Water").AddComponent<BoxCollider2D>();

		GameObject decor = Box("Decor", -5, 0);
		SpriteRenderer decorSprite = decor.AddComponent<SpriteRenderer>();
		decorSprite.sortingOrder = 2;
		decor.AddComponent<DecorController>().decor = decorSprite;

		Box("Exit", -6, 6).AddComponent<ExitLevel>();
		Box("LevelEnd", 6, 6).AddComponent<EndLevelScript>();

		GameObject waterBar = Make("WaterBar", 0, 0);
		waterBar.AddComponent<WaterBarController>().waterBar = waterBar.AddComponent<Scrollbar>();

		GameObject panel = Make("GameOverPanel", 0, 0);
		// The panel stays inactive until a loss shows it.
		panel.SetActive(false);
		panel.AddComponent<CanvasRenderer>();
		panel.AddComponent<FadeInScript>();
		Make("GameOver", 0, 0).AddComponent<GameOverScreenController>().gameOverPanel = panel;

		GameObject tombstone = Host.Prefab("Tombstone");
		tombstone.AddComponent<SpriteRenderer>();
		Make("Tombstones", 0, 0).AddComponent<Tombstones>().tombstoneObject = tombstone;

		Music("canyon");
	}

	private static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		GameObject obj = new GameObject(name) { tag = tag };
		obj.transform.position = new Vector3(x, y, 0);
		return obj;
	}

	private static GameObject Box(string name, float x, float y, string tag = "Untagged")
	{
		GameObject obj = Make(name, x, y, tag);
		// A 2 x 2 box reaches 1 unit either side of its centre.
		obj.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
		return obj;
	}

	/// <summary>
	/// The music object is built inactive, so that MusicPlayer wakes with its song set, as from a scene file.
	/// </summary>
	private static void Music(string song)
	{
		GameObject music = Make("Music", 0, 0);
		music.SetActive(false);
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicPlayer>().initSong = new AudioClip(song);
		music.SetActive(true);
	}

	private static GameObject DeathPrefab(string name)
	{
		GameObject prefab = Host.Prefab(name);
		prefab.AddComponent<Animator>();
		prefab.AddComponent<SpriteRenderer>();
		return prefab;
	}

	/// <summary>
	/// Three numbered clips, e.g. "drink1", "drink2", "drink3".
	/// </summary>
	private static AudioClip[] Clips(string name) => new[] { new AudioClip(name + "1"), new AudioClip(name + "2"), new AudioClip(name + "3") };
}
