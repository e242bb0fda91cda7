// The start: the scenes and prefabs that Unity would load, built from the game's real components.
using Libnitin;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Registers MainMenu (0), InGame (1), FunGame (2), UpdateRecords (3) and Parts (4), and the prefabs
	/// that the game loads with Resources.Load.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("MainMenu", MainMenu);
		Host.RegisterScene("InGame", Match);
		Host.RegisterScene("FunGame", Match);
		Host.RegisterScene("UpdateRecords", () => new GameObject("UpdateRecords").AddComponent<UpdateRecords>());
		Host.RegisterScene("Parts", Parts);
		Host.RegisterPrefab("Prefabs/SwipeParticle", SwipeParticle);
		Host.RegisterPrefab("Prefabs/ImageDisplay", () => new GameObject("ImageDisplay").AddComponent<ImageDisplay>().gameObject);
	}

	// The managers every scene holds: the camera, the loader, sound, GUI, the app lifecycle.
	static void Common()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraManager>();
		new GameObject("GUIManager").AddComponent<GUIManager>();
		new GameObject("IGameLoading").AddComponent<IGameLoading>();
		new GameObject("MySound").AddComponent<MySound>();
		new GameObject("CallCustomCode").AddComponent<CallCustomCode>();
		new GameObject("ApplicationManager").AddComponent<ApplicationManager>();
		new GameObject("Store").AddComponent<Store>();
		new GameObject("TapControl").AddComponent<TapControl>();
	}

	static void MainMenu()
	{
		Common();
		new GameObject("BRIT OVAL");
		SubChallenges("SubChallanges1");
		SubChallenges("SubChallanges2");
		new GameObject("GameManager").AddComponent<GameManager>();
	}

	// A quick-challenge level list: <name>/BackGround/Objects with 15 levels, each with its strip
	// (child 0, a Renderer), Lock/titleStar1-3, textHeading and title; a carousel over the levels.
	static void SubChallenges(string name)
	{
		GameObject root = new GameObject(name);
		GameObject background = Child(root, "BackGround");
		GameObject objects = Child(background, "Objects");
		Transform[] levels = new Transform[15];
		for (int i = 0; i < 15; i++)
		{
			GameObject level = Child(objects, "Level" + (i + 1));
			Child(level, "Strip").AddComponent<Renderer>();
			GameObject lockObject = Child(level, "Lock");
			// A level's stars show only once SetStar turns them on.
			for (int k = 1; k <= 3; k++)
				Child(lockObject, "titleStar" + k).SetActive(false);
			Child(level, "textHeading").AddComponent<TextMesh>();
			Child(level, "title").AddComponent<TextMesh>();
			levels[i] = level.transform;
		}
		root.AddComponent<SwipeScrollableObjects>().obj = levels;
	}

	// Parts that no scene of the game's holds, each with what its code reads: the toss coin, the
	// swipe trail, the lob, the prediction grid (ThisBall cells under PredictionManager) and the
	// player that the joystick turns.
	static void Parts()
	{
		GameObject coin = new GameObject("Toss_Coin");
		coin.AddComponent<Renderer>();
		coin.AddComponent<Animation>().clip = new AnimationClip { name = "Toss", length = 2f };
		coin.AddComponent<Toss_Coin>();

		SwipeTrail trail = new GameObject("SwipeTrail").AddComponent<SwipeTrail>();
		trail.TrailCamera = trail.gameObject.AddComponent<Camera>();
		trail.swipeParticle = ((GameObject)Resources.Load("Prefabs/SwipeParticle")).transform;

		ThrowBall thrower = new GameObject("ThrowBall").AddComponent<ThrowBall>();
		thrower.transform.position = new Vector3(0f, 0f, -5f);
		thrower.ballToThrow = new GameObject("Ball");
		thrower.ballToThrow.transform.position = new Vector3(0f, 1f, 0f);
		thrower.target = new GameObject("Target").transform;
		thrower.target.position = new Vector3(20f, 1f, 0f);
		thrower.player = thrower.target;

		GameObject grid = new GameObject("Prediction");
		grid.AddComponent<PredictionManager>();
		int[] values = { 0, 1, 4, 6, 96, 97, 98, 99 };
		for (int i = 0; i < values.Length; i++)
		{
			ThisBall ball = Child(grid, "Ball" + (i + 1)).AddComponent<ThisBall>();
			ball._ballIndex = i;
			ball._ballValue = values[i];
			ball._ballValLabel = Child(ball.gameObject, "Value").AddComponent<UnityEngine.UI.Text>();
			ball._selectionImg = Child(ball.gameObject, "Selection");
		}

		new GameObject("Swipe_Direction_Indicator");
		new GameObject("Player").AddComponent<UMJDemo_PlayerController>().RotateJoystick = new GameObject("Joystick").AddComponent<UMJDemo_Joystick>();
	}

	// The particle that SwipeTrail sends from the swipe's start to its end.
	static GameObject SwipeParticle()
	{
		GameObject particle = new GameObject("SwipeParticle");
		particle.AddComponent<ParticleEmitter>().maxSize = 1f;
		particle.AddComponent<ParticleAnimator>();
		return particle;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	// InGame and FunGame: the match controller and the in-match objects, and GameManager, whose
	// pause, batsman and popup screens are drawn during the match (made first: the controller
	// asks it for the expected time scale when it wakes).
	static void Match()
	{
		Common();
		new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("BatsmanScript").AddComponent<BatsmanScript>();
		new GameObject("InGamecontroller").AddComponent<InGamecontroller>();
	}
}
