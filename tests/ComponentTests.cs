using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The components put on GameObjects of their own in the stand-in engine.
public class ComponentTests {

	// An empty scene at time 0, running at normal speed.
	static GameObject Fresh (string name)
	{
		Application.LoadLevel("Empty");
		Engine.Step(0);
		// Tests such as the pause and game-over ones leave timeScale at 0, which would freeze
		// scaled-time code such as the tweens.
		Time.timeScale = 1;
		return new GameObject(name);
	}

	/// <summary>
	/// The finally puts the old writer back even when the action throws, as an assertion inside it
	/// can, so later output still reaches the console.
	/// </summary>
	internal static string Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// Compares each component to three decimal places, since the scaled values are recurring
	/// decimals like 106.6667.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	/// <summary>
	/// Trace with a one-second delay: Toggle turns true at 1.2 s, having passed 1, and false on the
	/// next call; the 3 s paused do not count, so the clock reads 1.2, then 2.2 after one more
	/// second, which passes 2 and toggles again; a second StartTimer does not reset it.
	/// </summary>
	[Fact]
	public void TimerMeasuresElapsedTimeLessPausesAndTogglesOncePerDelay ()
	{
		Timer timer = Fresh("Timer").AddComponent<Timer>();
		timer.SetTimeDuration(1);
		Assert.Equal(-1, timer.GetElapsedTime());
		Assert.False(timer.Toggle());
		timer.StartTimer();
		Engine.Step(0.6f);
		Assert.False(timer.Toggle());
		Engine.Step(0.6f);
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		timer.pause();
		Engine.Step(3);
		Assert.Equal(1.2f, timer.GetElapsedSeconds(), 3);
		Assert.False(timer.Toggle());
		timer.resume();
		Engine.Step(1);
		Assert.Equal(2.2f, timer.GetElapsedSeconds(), 3);
		Assert.True(timer.Toggle());
		timer.StartTimer();
		Assert.Equal(2, timer.GetElapsedTime());
	}

	/// <summary>
	/// Clock at 2 when started, 3 s run: Decrement(1.5) moves the start back to 0.5, giving 4.5,
	/// and Increment(1) forward to 1.5, giving 3.5; Increment(10) would put the start at 11.5,
	/// after now (5), and Decrement(6) after a restart at 5 would put it at -1, so both stop the
	/// timer.
	/// </summary>
	[Fact]
	public void TimerIncrementAndDecrementMoveTheStartOrResetWhenItWouldPassNowOrZero ()
	{
		Timer timer = Fresh("Timer").AddComponent<Timer>();
		Engine.Step(2);
		timer.StartTimer();
		Engine.Step(3);
		timer.Decrement(1.5f);
		Assert.Equal(4.5f, timer.GetElapsedSeconds(), 3);
		timer.Increment(1);
		Assert.Equal(3.5f, timer.GetElapsedSeconds(), 3);
		timer.Increment(10);
		Assert.False(timer.isStarted);
		timer.StartTimer();
		timer.Decrement(6);
		Assert.False(timer.isStarted);
	}

	[Fact]
	public void UtilsScaleDesignCoordinatesToTheScreen ()
	{
		// At 1280 by 720 the design centre (480, 320) maps to the screen centre (640, 360).
		Screen.width = 1280;
		Screen.height = 720;
		Assert.Equal(640, Utils.getX(480), 3);
		Assert.Equal(360, Utils.getY(320), 3);
		Assert.Equal(640, Utils.percX(480), 3);
		Assert.Equal(360, Utils.percY(320), 3);
		// At 1920 by 1080, x grows by 1.7778 / 1.5, about 1.1852, so a position of 90 becomes
		// 106.6667 and a scale of 9 becomes 10.6667, while y and z of the vector stay.
		Screen.width = 1920;
		Screen.height = 1080;
		Vector3 scaled = Utils.getVector3(new Vector3(90, 5, 7));
		Near(new Vector3(106.6667f, 5, 7), scaled);
		Transform t = Fresh("Sprite").transform;
		t.localScale = new Vector3(9, 2, 3);
		t.localPosition = new Vector3(90, 4, 6);
		Assert.Equal(10.6667f, Utils.getMultiObjectX(t), 3);
		Assert.Equal(5.3333f, Utils.getMultiObjectY(t), 3);
		Assert.Equal(106.6667f, Utils.getMultiObjPosX(90), 3);
		Utils.makeMultiresObject(t);
		Near(new Vector3(10.6667f, 2, 3), t.localScale);
		Near(new Vector3(106.6667f, 4, 6), t.localPosition);
		// Puts back the 960 by 640 screen whose centre (480, 320) other tests tap.
		Screen.width = 960;
		Screen.height = 640;
	}

	[Fact]
	public void UtilsTellTheNetworkAndTheBackKey ()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(Utils.isInternetConnected());
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.True(Utils.isInternetConnected());
		Assert.False(new Utils().isBackKeyPressed());
		Input.key = KeyCode.Escape;
		Assert.True(new Utils().isBackKeyPressed());
		Input.key = KeyCode.None;
	}

	/// <summary>
	/// The Rigidbody added after Engine.Prefab still reaches the clones, whose velocity the fire
	/// test reads.
	/// </summary>
	static GameObject Prefab (string name)
	{
		GameObject template = new GameObject(name);
		Engine.Prefab(template);
		template.AddComponent<Rigidbody>();
		return template;
	}

	// Level 1 of the example, where the gun scripts find GameController and SoundManager.
	static void Gameplay ()
	{
		// DeleteAll first, so the defaults, sound on included, are stored again and the gun's
		// PlayOneShot line is printed.
		PlayerPrefs.DeleteAll();
		Host.Start();
		Host.Run("tap PlayButton");
		Host.Run("tap Level1");
	}

	[Fact]
	public void TimerTextCountsTheWaveTimeDownAsMinutesAndSecondsAndRestarts ()
	{
		TextMesh text = Fresh("TimerText").AddComponent<TextMesh>();
		TimerTextScript timer = text.gameObject.AddComponent<TimerTextScript>();
		timer.TimerMinutesText = text;
		// 76.4 less one second is 75.4, shown as 1:15 with the part second dropped.
		Constants.TimeForWave = 76.4f;
		Engine.Step(1);
		Assert.Equal("1:15", text.text);
		Assert.Equal(75.4f, Constants.TimeForWave, 3);
		Constants.TimeForWave = 30.5f;
		// The step that clears RestartTimer counts nothing off, so after the second step only one
		// second has come off 30.5, shown as 0:29.
		timer.RestartTimer = true;
		Engine.Step(1);
		Assert.False(timer.RestartTimer);
		Engine.Step(1);
		Assert.Equal("0:29", text.text);
	}

	[Fact]
	public void GenerateEnemiesClonesItsEnemyAtEnemyPositionEveryTwoSeconds ()
	{
		GenerateEnemies generator = Fresh("Generator").AddComponent<GenerateEnemies>();
		generator.enemy = Prefab("Soldier");
		new GameObject("EnemyPosition").transform.position = new Vector3(5, 0, 0);
		// After 1.1 s one clone stands; at 2.6 s there are two, both at the EnemyPosition x of 5.
		Engine.Step(0.1f);
		Engine.Step(1);
		Assert.Equal(1, Engine.Objects().Count(o => o.name == "Soldier(Clone)"));
		Engine.Step(1.5f);
		Assert.Equal(2, Engine.Objects().Count(o => o.name == "Soldier(Clone)" && o.transform.position.x == 5));
	}

	[Fact]
	public void EnemySoldierPositionControllerMarksEveryPositionFree ()
	{
		EnemySoldierPositionController positions = Fresh("SoldierPositions").AddComponent<EnemySoldierPositionController>();
		positions.EnemySoldierPositions = new[] { new GameObject("A").transform, new GameObject("B").transform, new GameObject("C").transform };
		positions.EnemySoldierInitialPositions = new[] { new GameObject("D").transform, new GameObject("E").transform };
		Engine.Step(0.1f);
		Assert.Equal(new[] { 0, 1, 2 }, positions.EnemySoldierPositionsDictionary.Where(p => p.Value).Select(p => p.Key));
		Assert.Equal(new[] { 0, 1 }, positions.EnemySoldierInitialPositionDictionary.Where(p => p.Value).Select(p => p.Key));
	}

	[Fact]
	public void RayCasterLogsWhatStandsWithinTenUnitsAhead ()
	{
		// The ray runs from the Person at the origin along +z, so the wall at 9 is reported and
		// the wall at 11 is not.
		Fresh("Person").AddComponent<RayCaster>();
		GameObject wall = new GameObject("Wall");
		wall.tag = "Wall";
		wall.AddComponent<BoxCollider>();
		wall.transform.position = new Vector3(0, 0, 9);
		Assert.Contains("There is Wall in the front of Person.", Output(() => Engine.Step(0.1f)));
		wall.transform.position = new Vector3(0, 0, 11);
		Assert.Contains("There is nothing at the front of Person", Output(() => Engine.Step(0.1f)));
	}

	[Fact]
	public void TestPuseScriptStopsAndRestartsTimeOnEachRateButtonTap ()
	{
		Camera camera = Fresh("Camera").AddComponent<Camera>();
		camera.gameObject.AddComponent<TestPuseScript>().camera1 = camera;
		GameObject button = new GameObject("Rate");
		button.tag = "RateButton";
		button.AddComponent<BoxCollider>();
		button.transform.position = new Vector3(0, 0, 10);
		// The mouse at the screen centre looks from the camera at the origin straight to the
		// button at z 10; with the button held, each frame's hit toggles timeScale, 0 then 1, and
		// a press off the button leaves it unchanged.
		Input.mousePosition = new Vector3(480, 320, 0);
		Input.mouseDown = true;
		Engine.Step(0.1f);
		Assert.Equal(0, Time.timeScale);
		Engine.Step(0.1f);
		Assert.Equal(1, Time.timeScale);
		Input.mousePosition = new Vector3(100, 100, 0);
		Engine.Step(0.1f);
		Input.mouseDown = false;
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EnemyTypeScriptWritesHelloIntoItsGUIText ()
	{
		GUIText text = Fresh("Label").AddComponent<GUIText>();
		text.gameObject.AddComponent<EnemyTypeScript>();
		Engine.Step(0.1f);
		Assert.Equal("Hello", text.text);
	}

	[Fact]
	public void TheOtherLauncherAndTheM4GunFireFromTheirSpawns ()
	{
		Gameplay();
		LauncherFirescriptRPG launcher = new GameObject("Launcher").AddComponent<LauncherFirescriptRPG>();
		launcher.projectile = Prefab("Grenade");
		launcher.missileProjectile = new GameObject("Grenade");
		launcher.LauncherSpawn = new GameObject("LauncherSpawn");
		launcher.LauncherSpawn.transform.position = new Vector3(0, 500, 0);
		// One missile comes off the count of 3 kept on GameController, leaving 2, and the missile
		// model on the launcher stays hidden until a one-second wait brings it back.
		launcher.Fire();
		GameObject grenade = GameObject.Find("Grenade(Clone)");
		Assert.Equal(new Vector3(0, 500, 0), grenade.transform.position);
		Assert.Equal(300, grenade.rigidbody.velocity.z, 3);
		Assert.Equal(2, GameObject.Find("GameController").GetComponent<GameControllerScript>().LauncherMissileCount);
		Assert.False(launcher.missileProjectile.activeSelf);
		Host.Run("wait 1");
		Assert.True(launcher.missileProjectile.activeSelf);

		Gun2ShootBullet gun = new GameObject("M4").AddComponent<Gun2ShootBullet>();
		gun.projectile = Prefab("M4Bullet");
		// The gun is given no spawn, yet its bullet leaves from this object's position with z
		// velocity -100.
		new GameObject("M4GunBulletSpawn").transform.position = new Vector3(0, -500, 0);
		Assert.Contains("sound: SoundManager PlayOneShot PlayerGunSound", Output(() => gun.Fire()));
		GameObject bullet = GameObject.Find("M4Bullet(Clone)");
		Assert.Equal(new Vector3(0, -500, 0), bullet.transform.position);
		Assert.Equal(-100, bullet.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void EventBroadcasterRaisersReachTheirSubscribers ()
	{
		EventBroadcaster broadcaster = Fresh("Broadcaster").AddComponent<EventBroadcaster>();
		int heard = 0;
		// One handler on all three static events counts each raise once, 3 in all; it is removed
		// before the assert, so a failure leaves no handler behind for later tests.
		EventBroadcaster.EventAction hear = () => heard++;
		EventBroadcaster.EnemySoldierDestroyedEventMsg += hear;
		EventBroadcaster.SoldierBulletCollidingPlayerEvent += hear;
		EventBroadcaster.NewLevelStartedEvent += hear;
		broadcaster.EnemyDestroyed();
		broadcaster.SoldierBulletCollidePlayer();
		broadcaster.NewLevelStarted();
		EventBroadcaster.EnemySoldierDestroyedEventMsg -= hear;
		EventBroadcaster.SoldierBulletCollidingPlayerEvent -= hear;
		EventBroadcaster.NewLevelStartedEvent -= hear;
		Assert.Equal(3, heard);
	}

	[Fact]
	public void AnM4A1ButtonSetsTheGunTypeAndChangesNoGun ()
	{
		Gameplay();
		GameObject button = new GameObject("M4A1Button");
		button.tag = "M4A1";
		button.AddComponent<Renderer>();
		button.AddComponent<BoxCollider>().size = new Vector3(80, 80, 1);
		button.transform.position = new Vector3(0, 750, 10);
		// Tapping the M4A1-tagged button sets CurrentGunType, yet the weapon line still shows the
		// minigun and not the launcher.
		string line = Host.Run("tap M4A1Button");
		Assert.Equal(GUN_TYPE.M4A1, Constants.CurrentGunType);
		Assert.Contains("MiniGun", line);
		Assert.DoesNotContain("Bazooka", line);
	}
}
