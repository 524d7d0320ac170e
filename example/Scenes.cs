// The scenes that the scripts load by name, built out of GameObjects with the game's own components
// wired as the scripts expect. A Renderer stands in for each model or button (no art), a box
// collider for what the scripts raycast or collide with.
// Each HUD camera looks along +z with its buttons 10 units ahead; the world of main_scene lies far
// below its HUD, so a ray from the HUD camera meets HUD buttons only.
using UnityEngine;

/// <summary>
/// Builds the three scenes as plain GameObject trees when Engine loads them by name. Register hands
/// each builder to Engine, which runs it after the old scene's roots are gone. Four helpers build
/// on one another: Make places an object by local position under a parent, Model adds a Renderer so
/// the host's screen line lists it, Button adds a tag, a scale of 80 by 80 and a box collider, and
/// Text adds a TextMesh whose text is printed after '='. Gameplay first makes templates that Engine
/// keeps out of the scene and hands them to the live behaviours as fields. Objects that must start
/// hidden are switched off only after what they hold is in place.
/// </summary>
public static class Scenes {

	/// <summary>
	/// These names are the keys that scripts pass to Application.LoadLevel; registering a name
	/// again replaces its builder, since Engine.Register assigns into a dictionary.
	/// </summary>
	public static void Register ()
	{
		Engine.Register("MainMenuScene", MainMenu);
		Engine.Register("SelectLevel", LevelSelect);
		Engine.Register("main_scene", Gameplay);
	}

	static void MainMenu ()
	{
		// The HUD camera stays untagged here, so Camera.main returns BackgroundCamera; the host
		// still finds HudCamera by name to turn a button's position into a screen point.
		Camera hud = Make("HudCamera", null, 0, 0, 0).AddComponent<Camera>();
		GameObject menu = Make("MainMenu", null, 0, 0, 10);
		Sound(menu, "MenuMusic");
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.camera1 = hud;
		script.PlayButton = Button("PlayButton", "PlayButton", menu, 0, 0);
		// The on and off variants of each toggle share one spot and one tag, so the two overlap.
		script.SoundOnButton = Button("SoundOnButton", "SoundButton", menu, -300, -200);
		script.SoundOffButton = Button("SoundOffButton", "SoundButton", menu, -300, -200);
		script.MusicOnButton = Button("MusicOnButton", "MusicButton", menu, -150, -200);
		script.MusicOffButton = Button("MusicOffButton", "MusicButton", menu, -150, -200);
		script.RateButton = Button("RateButton", "RateButton", menu, 300, -200);
		GameObject background = Make("BackgroundCamera", null, 0, 20, -500);
		background.tag = "MainCamera";
		background.AddComponent<Camera>();
		background.AddComponent<CameraRotationScript>().target = Make("BackgroundTarget", null, 0, 0, -450).transform;
	}

	static void LevelSelect ()
	{
		GameObject camera = Make("HudCamera", null, 0, 0, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject screen = Make("SelectLevel", null, 0, 0, 10);
		Sound(screen, "LevelMusic");
		screen.AddComponent<LevelscreenSoundsourcescript>();
		SelectLevel select = screen.AddComponent<SelectLevel>();
		select.levels = Make("Levels", screen, 0, 0, 0);
		// Ten tiles in two rows of five, 150 apart: i = 7 gives x = -300 + 150 * 2 = 0 and y = 100
		// - 200 * 1 = -100. The tiles have no collider, so raycasts pass through them.
		for (int i = 0; i < 10; i++)
		{
			GameObject level = Model("Level" + (i + 1), select.levels, -300 + 150 * (i % 5), 100 - 200 * (i / 5), 0);
			level.transform.localScale = new Vector3(80, 80, 1);
			Model("Lock", level, 0, 0, 0);
		}
		select.LoadingView = Model("LoadingView", screen, 0, 0, 0);
		// LoadinScreen is added while LoadingView is active, so it gets OnEnable here and then
		// OnDisable when LoadingView is switched off; Engine gives it no Start or Update until
		// LoadingView is shown again.
		Model("Spinner", select.LoadingView, 0, 0, 0).AddComponent<LoadinScreen>();
		select.LoadingView.SetActive(false);
		Button("BackButton", "BackButton", screen, -400, 260);
	}

	static void Gameplay ()
	{
		// Prefab takes each template out of the scene, so children added later under it stay out
		// too, and their behaviours neither start nor update.
		GameObject timer = Prefab("Timer");
		timer.AddComponent<Timer>();
		GameObject hole = Prefab("Hole");
		hole.AddComponent<Renderer>();
		GameObject blast = Prefab("Blast");
		blast.AddComponent<Renderer>();
		// Both player shots are triggers and the helicopter's bullet is not. Player shots
		// therefore meet the Enemy box through OnTriggerEnter, while the helicopter's bullet meets
		// the non-trigger Player box through OnCollisionEnter.
		GameObject bullet = Projectile("PlayerBullet", true);
		PlayerGunBulletProjectileHandler holes = bullet.AddComponent<PlayerGunBulletProjectileHandler>();
		holes.HolesPrefab = hole;
		holes.HolesPrefab1 = hole;
		bullet.AddComponent<PlayerBulletScript>();
		GameObject rocket = Projectile("Rocket", true);
		rocket.AddComponent<PlayerLauncherBulletHandler>().HeliDestroyBlast = blast;
		GameObject heliBullet = Projectile("HeliBullet", false);
		heliBullet.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		heliBullet.AddComponent<HeliGunProjectileHandler>();

		GameObject heli = Prefab("Gunship");
		heli.tag = "Enemy";
		heli.AddComponent<Renderer>();
		heli.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
		Sound(heli, "HeliEngine");
		heli.AddComponent<HeliSound>();
		HelicopterMoveTo flight = heli.AddComponent<HelicopterMoveTo>();
		// prefab_timer and HeliDestroyBlast point at other templates, so Instantiate leaves them
		// aimed at those templates. helispawn and the two fire models lie inside the Gunship tree,
		// so each clone gets its own copies.
		flight.prefab_timer = timer;
		flight.heliBulletPrefeb = heliBullet;
		flight.HeliDestroyBlast = blast;
		flight.helispawn = Make("HeliSpawn", heli, 0, -1, 6);
		flight.HeliFireDamage = Model("HeliFireDamage", heli, 0, 2, 0);
		flight.HeliFireDestroy = Model("HeliFireDestroy", heli, 0, 2, 0);
		flight.HeliFireDamage.SetActive(false);
		flight.HeliFireDestroy.SetActive(false);
		Model("RotorFront", heli, 0, 3, 0).AddComponent<RotorFrontMovement>();
		Model("RotorBack", heli, 0, 1, -6).AddComponent<RotorBackMovement>();

		// At y = 1000 the HUD's rays span y from 680 to 1320 on the 640-pixel screen. That is well
		// above Terrain, whose box reaches y = 200, and above the Player box at the origin.
		Camera hud = Make("HudCamera", null, 0, 1000, 0).AddComponent<Camera>();
		GameObject controller = Make("GameController", null, 0, 0, 0);
		GameControllerScript game = controller.AddComponent<GameControllerScript>();
		controller.AddComponent<PauseOrGameOverLayerScript>().HUDCamera = hud;
		controller.AddComponent<HudLayerButtonsController>().HudCamera = hud;
		controller.AddComponent<PauseScript>().HudCamera = hud;
		controller.AddComponent<FireButtonScript>().HudCamera = hud;
		Make("Broadcaster", null, 0, 0, 0).AddComponent<EventBroadcaster>();
		GameObject soundManager = Make("SoundManager", null, 0, 0, 0);
		Sound(soundManager, "GameMusic");
		SoundManager sounds = soundManager.AddComponent<SoundManager>();
		sounds.PlayerGunSound = new AudioClip("PlayerGunSound");
		sounds.HeliGunSound = new AudioClip("HeliGunSound");
		sounds.HeliBlastSound = new AudioClip("HeliBlastSound");
		sounds.RPGFireSound = new AudioClip("RPGFireSound");

		// The guns face the player: their bullets leave along their -z, towards the helicopters.
		GameObject player = Make("Player", null, 0, 0, 0);
		player.tag = "Player";
		player.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		player.AddComponent<FPSTouchRotation>();
		GameObject pivot = Make("GunPivot", player, 0, 0, 0);
		pivot.AddComponent<FPSGunRotation>();
		game.MiniGun = Model("MiniGun", pivot, 0, 0, 0);
		game.MiniGun.transform.localEulerAngles = new Vector3(0, 180, 0);
		MiniGunRotation spin = game.MiniGun.AddComponent<MiniGunRotation>();
		spin.HudCamera = hud;
		spin.Barrels = Model("Barrels", game.MiniGun, 0, 0, -1).transform;
		spin.FxShells = Make("FxShells", game.MiniGun, 0, 0, 0).AddComponent<ParticleSystem>();
		spin.FxMuzzle = Make("FxMuzzle", game.MiniGun, 0, 0, -2).AddComponent<ParticleSystem>();
		Model("Minigun1", game.MiniGun, 1.5f, 0, 0).AddComponent<ShootBullet1>().projectile = bullet;
		Model("Minigun2", game.MiniGun, -1.5f, 0, 0).AddComponent<ShootBullet2>().projectile = bullet;
		// Turning 180° about y maps local (x, y, z) to (-x, y, -z), so this spawn at local (1.5,
		// 0, -3) sits at world (-1.5, 0, 3). That is outside the Player box, which reaches z = 1.
		Make("BulletSpawn1", game.MiniGun, 1.5f, 0, -3);
		Make("BulletSpawn2", game.MiniGun, -1.5f, 0, -3);
		game.Bazooka = Model("Bazooka", pivot, 0, 0, 0);
		game.Bazooka.transform.localEulerAngles = new Vector3(0, 180, 0);
		LauncherShootBullet launcher = Model("RocketLauncher", game.Bazooka, 0, 0, 0).AddComponent<LauncherShootBullet>();
		launcher.projectile = rocket;
		launcher.missileProjectile = game.LauncherMissile = Model("LauncherMissile", game.Bazooka, 0, 0, -1);
		Make("LaucherBulletSpawn", game.Bazooka, 0, 0, -3);
		game.Bazooka.SetActive(false);

		// Twelve attack positions on the guns' line of fire, three places to come from.
		HeliPositionsController positions = Make("HeliPositions", null, 0, 0, 0).AddComponent<HeliPositionsController>();
		// Attack positions run down the line of fire at z = 40 + 12 * i, from 40 to 172. The
		// starts sit at x = -60, 60 and 180, at height 10 and z = 80.
		positions.heliPositions = new Transform[12];
		for (int i = 0; i < 12; i++)
			positions.heliPositions[i] = Make("HeliPosition" + i, positions.gameObject, 0, 0, 40 + 12 * i).transform;
		positions.heliInitialPositions = new Transform[3];
		for (int i = 0; i < 3; i++)
			positions.heliInitialPositions[i] = Make("HeliStart" + i, positions.gameObject, 120 * i - 60, 10, 80).transform;
		// Terrain's box, 2000 by 400 by 10 at z = 300, stands behind the farthest attack position.
		Model("Terrain", null, 0, 0, 300).AddComponent<BoxCollider>().size = new Vector3(2000, 400, 10);

		GameObject hudRoot = Make("Hud", null, 0, 1000, 10);
		game.HudLayer = Model("HudLayer", hudRoot, 0, 0, 0);
		Button("Striker", "Striker", game.HudLayer, 380, -220);
		Button("MinigunButton", "MINIGUN", game.HudLayer, -380, -220);
		Button("LauncherButton", "RPG_LAUNCHER", game.HudLayer, -280, -220);
		controller.AddComponent<ScoreScript>().ScoreText = Text("ScoreText", game.HudLayer, -380, 280);
		controller.AddComponent<OnScreenTargetsScript>().heliTargetText = Text("TargetText", game.HudLayer, 0, 280);
		controller.AddComponent<HealthBarManager>().HealthBar = Model("HealthBar", game.HudLayer, -200, 280, 0);
		game.LauncherCountLayer = Make("LauncherCountLayer", game.HudLayer, -280, -140, 0);
		controller.AddComponent<LauncherCountScript>().LauncherCountText = Text("LauncherCountText", game.LauncherCountLayer, 0, 0);
		Button("PauseButton", "PauseButton", hudRoot, 380, 280);
		game.onScreenBlood = Model("BloodScreen", hudRoot, 0, 0, 0);
		game.onScreenBlood.SetActive(false);
		game.WaveCompletedLayer = Model("WaveCompleted", hudRoot, 0, 150, 0);
		game.GameOverLayer = Model("GameOverLayer", hudRoot, 0, 0, 0);
		// RetryButton and HomeButton exist once per layer. GameObject.Find takes the first active
		// one in scene order, so with only one layer shown the host presses that layer's copy.
		Button("RetryButton", "RetryButton", game.GameOverLayer, -100, 0);
		Button("HomeButton", "HomeButton", game.GameOverLayer, 100, 0);
		game.GamePausedLayer = Model("GamePausedLayer", hudRoot, 0, 0, 0);
		Button("ResumeButton", "ResumeButton", game.GamePausedLayer, 0, 100);
		Button("RetryButton", "RetryButton", game.GamePausedLayer, -100, 0);
		Button("HomeButton", "HomeButton", game.GamePausedLayer, 100, 0);
		game.LevelCompletionLayer = Model("LevelCompletionLayer", hudRoot, 0, 0, 0);
		// The script gets OnEnable now and OnDisable at the SetActive(false) below, and it starts
		// only once the layer is shown.
		game.LevelCompletionLayer.AddComponent<LevelCompletedViewScript>().HudCamera = hud;
		Button("NextButton", "NextButton", game.LevelCompletionLayer, -100, -100);
		Button("HomeButton", "HomeButton", game.LevelCompletionLayer, 100, 0);
		game.GameOverLayer.SetActive(false);
		game.GamePausedLayer.SetActive(false);
		game.LevelCompletionLayer.SetActive(false);
		game.prefab_timer = timer;
		game.HeliPrefab = heli;
	}

	static GameObject Make (string name, GameObject parent, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		// This is set after parenting, so the coordinates are relative to the parent and scaled by
		// its scale.
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static GameObject Model (string name, GameObject parent, float x, float y, float z)
	{
		GameObject o = Make(name, parent, x, y, z);
		o.AddComponent<Renderer>();
		return o;
	}

	static GameObject Button (string name, string tag, GameObject parent, float x, float y)
	{
		GameObject o = Model(name, parent, x, y, 0);
		o.tag = tag;
		// Scale 80 on the default unit box gives an 80-pixel square target for the orthographic
		// HUD camera. Depth 1 spans z 9.5 to 10.5 for buttons under a root at z = 10.
		o.transform.localScale = new Vector3(80, 80, 1);
		o.AddComponent<BoxCollider>();
		return o;
	}

	static TextMesh Text (string name, GameObject parent, float x, float y)
	{
		return Model(name, parent, x, y, 0).AddComponent<TextMesh>();
	}

	static void Sound (GameObject o, string clip)
	{
		o.AddComponent<AudioSource>().clip = new AudioClip(clip);
	}

	// A template kept out of the scene, for Instantiate.
	static GameObject Prefab (string name)
	{
		GameObject o = new GameObject(name);
		Engine.Prefab(o);
		return o;
	}

	static GameObject Projectile (string name, bool trigger)
	{
		GameObject o = Prefab(name);
		o.AddComponent<Renderer>();
		// The Rigidbody is needed because the physics step reports a contact only when at least
		// one side of the pair has one.
		o.AddComponent<BoxCollider>().isTrigger = trigger;
		o.AddComponent<Rigidbody>();
		return o;
	}
}
