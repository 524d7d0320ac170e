/*
 * Drives the game through Host.Start and Host.Run commands such as tap, drag, hold, wait and key,
 * each of which returns a line naming the loaded scene and the objects it shows. Play captures
 * what the commands print, sound, ad and open lines among them, in the static output, so an
 * assertion on output refers only to the latest Play or WaitFor. Start clears PlayerPrefs and
 * Level unlocks levels before picking one, so each test begins as on a new device. The static
 * Constants and PlayerPrefs are then read, and at times set, directly to check or force game
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The jobs of the three scenes, played through the example host's commands as a player gives them.
public class GameTests {

	static string output;

	// A first run, as on a new device.
	static string Start ()
	{
		PlayerPrefs.DeleteAll();
		return Host.Start();
	}

	// Runs the commands, keeps what they printed and returns the last screen line.
	static string Play (params string[] commands)
	{
		string line = null;
		output = ComponentTests.Output(() => { foreach (string command in commands) line = Host.Run(command); });
		return line;
	}

	/// <summary>
	/// Start stores 1 as levels unlocked, so the count is set before PlayButton opens the select
	/// screen; 10 unlocks every level these tests pick.
	/// </summary>
	static string Level (int level, int unlocked = 10)
	{
		Start();
		PlayerPrefs.SetInt(Constants.LEVELS_UNLOCKED, unlocked);
		return Play("tap PlayButton", "tap Level" + level);
	}

	/// <summary>
	/// Counts whole space-separated words, so each listed Gunship(Clone) or Blast(Clone) counts
	/// once.
	/// </summary>
	static int Count (string line, string name)
	{
		return line.Split(' ').Count(word => word == name);
	}

	// Keeps all that the waits printed in output.
	static void WaitFor (System.Func<bool> done, string wait = "wait 1")
	{
		string printed = "";
		// At most 120 waits: 120 s of game time with wait 1, 12 s with wait 0.1. Each Play
		// replaces output, so the pieces are added up, and the final assert fails the test if the
		// condition never came.
		for (int i = 0; i < 120 && !done(); i++)
		{
			Play(wait);
			printed += output;
		}
		output = printed;
		Assert.True(done());
	}

	static HelicopterMoveTo[] Helis { get { return Engine.Objects().Select(o => o.GetComponent<HelicopterMoveTo>()).Where(h => h != null).ToArray(); } }

	static GameControllerScript Game { get { return GameObject.Find("GameController").GetComponent<GameControllerScript>(); } }

	[Fact]
	public void OpeningStoresDefaultsShowsTheOnButtonsPlaysMusicAndOrbitsTheCamera ()
	{
		string line = null;
		string opening = ComponentTests.Output(() => line = Start());
		// Sound and music default to on, so the on buttons show and the menu music plays.
		Assert.Equal("MainMenuScene: PlayButton SoundOnButton MusicOnButton RateButton", line);
		Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("game_music"));
		Assert.Equal(1, PlayerPrefs.GetInt("game_sound"));
		Assert.Contains("sound: MainMenu Play MenuMusic", opening);
		Assert.Contains("ad: AdNetwork.loadAdNetwork", opening);
		Assert.Contains("ad: AdMob.showInterstitial", opening);
		Transform camera = GameObject.Find("BackgroundCamera").transform;
		Vector3 before = camera.position;
		Play("wait 1");
		Assert.NotEqual(before, camera.position);
		Vector3 radius = camera.position - GameObject.Find("BackgroundTarget").transform.position;
		// The background camera circles BackgroundTarget at a squared distance of 2900, about
		// 53.85 units.
		Assert.Equal(2900, radius.x * radius.x + radius.y * radius.y + radius.z * radius.z, 0);

		PlayerPrefs.SetInt("game_music", 0);
		PlayerPrefs.SetInt("game_sound", 0);
		// Host.Start without DeleteAll keeps the stored 0s, so the off buttons show and no menu
		// music starts.
		opening = ComponentTests.Output(() => line = Host.Start());
		Assert.Equal("MainMenuScene: PlayButton SoundOffButton MusicOffButton RateButton", line);
		Assert.DoesNotContain("Play MenuMusic", opening);
	}

	[Fact]
	public void SoundAndMusicButtonsSwapAndStoreTheSetting ()
	{
		Start();
		Assert.Contains("SoundOffButton", Play("tap SoundOnButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("game_sound"));
		Assert.Contains("SoundOnButton", Play("tap SoundOffButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("game_sound"));
		Assert.Contains("MusicOffButton", Play("tap MusicOnButton"));
		Assert.Contains("sound: MainMenu Stop MenuMusic", output);
		Assert.Equal(0, PlayerPrefs.GetInt("game_music"));
		Assert.Contains("MusicOnButton", Play("tap MusicOffButton"));
		Assert.Contains("sound: MainMenu Play MenuMusic", output);
		Assert.Equal(1, PlayerPrefs.GetInt("game_music"));
	}

	[Fact]
	public void RateButtonOpensTheStorePageStoresRateAndHides ()
	{
		Start();
		Assert.DoesNotContain("RateButton", Play("tap RateButton"));
		Assert.Contains("open market://details?id=com.fenleren.gunship.combat.shooter", output);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
	}

	[Fact]
	public void PlayLoadsTheLevelSelectAndEscapeQuits ()
	{
		Start();
		Assert.StartsWith("SelectLevel:", Play("tap PlayButton"));
		Play("tap BackButton", "key Escape");
		Assert.True(Engine.quit);
		// Cleared so later tests do not read a quit left from this one.
		Engine.quit = false;
	}

	[Fact]
	public void TheUnlockedLevelsLoseTheirLockAndALockedOneDoesNothing ()
	{
		Start();
		PlayerPrefs.SetInt("levels_unlocked", 2);
		string line = Play("tap PlayButton");
		// With 2 unlocked, Level3 and Level4 each carry a Lock.
		Assert.Contains("Level1 Level2 Level3 Lock Level4 Lock", line);
		// Zeroed first, so a tap that picked the locked level would show in LevelCount.
		Constants.LevelCount = 0;
		Assert.StartsWith("SelectLevel:", Play("tap Level3"));
		Assert.Equal(0, Constants.LevelCount);
	}

	[Fact]
	public void PickingALevelShowsTheLoadingViewAndLoadsTheGame ()
	{
		Start();
		PlayerPrefs.SetInt("levels_unlocked", 2);
		Play("tap PlayButton");
		GameObject loading = GameObject.Find("SelectLevel").GetComponent<SelectLevel>().LoadingView;
		Assert.False(loading.activeSelf);
		// The target count equals the level number: 0/2 here, as 0/1 and 0/10 for levels 1 and 10
		// below.
		Assert.Contains("TargetText=0/2", Play("tap Level2"));
		Assert.True(loading.activeSelf);
		Assert.Equal(2, Constants.LevelCount);
		Assert.Equal("main_scene", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonAndEscapeReturnToTheMenu ()
	{
		Start();
		Play("tap PlayButton");
		Assert.StartsWith("MainMenuScene:", Play("tap BackButton"));
		Play("tap PlayButton");
		Assert.StartsWith("MainMenuScene:", Play("key Escape"));
	}

	[Fact]
	public void LevelMusicPlaysOnlyWhenMusicIsOn ()
	{
		Start();
		Play("tap PlayButton");
		Assert.Contains("sound: SelectLevel Play LevelMusic", output);
		// Turning music off on the menu keeps the select screen's LevelMusic from playing.
		Play("tap BackButton", "tap MusicOnButton", "tap PlayButton");
		Assert.DoesNotContain("LevelMusic", output);
	}

	[Fact]
	public void HelicoptersFlyToFreeAttackPositionsTurnAndFireBursts ()
	{
		string line = Level(2);
		Assert.Contains("ScoreText=0 TargetText=0/2", line);
		Assert.Equal(2, Count(line, "Gunship(Clone)"));
		Assert.Contains("sound: Gunship(Clone) Play HeliEngine", output);
		Transform rotor = GameObject.Find("RotorFront").transform;
		Quaternion turn = rotor.rotation;
		HelicopterMoveTo[] helis = Helis;
		// Polls in 0.1 s steps until each helicopter sits at x 0 facing -z; two distinct z values
		// mean they hold different attack positions.
		WaitFor(() => helis.All(heli => System.Math.Abs(heli.transform.position.x) < 0.001f && heli.transform.forward.z < -0.99f), "wait 0.1");
		Assert.Equal(2, helis.Select(h => h.transform.position.z).Distinct().Count());
		string waited = output;
		Assert.Contains("HeliBullet(Clone)", Play("wait 0.5"));
		Assert.Contains("sound: SoundManager PlayOneShot HeliGunSound", waited + output);
		Assert.NotEqual(turn, rotor.rotation);
		Play("wait 3");
		// After 3 s of bursts the player has lost health.
		Assert.True(Constants.PlayerHealth < Constants.playerTotalHealth);
		// With only the last attack position free, the next helicopter to move takes it.
		Dictionary<int, bool> free = GameObject.Find("HeliPositions").GetComponent<HeliPositionsController>().heliPositionsDictionary;
		// Keys are copied with ToArray so the dictionary can be written in the loop; true means
		// free, so only 11 stays open.
		foreach (int i in free.Keys.ToArray())
			free[i] = i == 11;
		// The ten-second real-time limit makes the test fail instead of hang if that wait never
		// returns.
		Assert.True(Task.Run(() => WaitFor(() => !free[11], "wait 0.1")).Wait(10000));
	}

	[Fact]
	public void EachHitTakesTwoHealthAndBelowAThirdTheBloodScreenFlashes ()
	{
		Level(10);
		Transform bar = GameObject.Find("HealthBar").transform;
		WaitFor(() => Constants.PlayerHealth < 300);
		// Each hit takes 2, so health stays even, and the bar's x scale is health over total
		// health.
		Assert.Equal(0, Constants.PlayerHealth % 2);
		Assert.Equal(Constants.PlayerHealth / Constants.playerTotalHealth, bar.localScale.x, 3);
		Assert.Null(GameObject.Find("BloodScreen"));
		// No blood screen shows until health falls below a third of the total.
		WaitFor(() => Constants.PlayerHealth < Constants.playerTotalHealth / 3);
		Assert.Contains("BloodScreen", Play("wait 3"));
	}

	[Fact]
	public void DragTurnsThePlayerAndTiltsTheGunWithinSixtyDegreesExceptWhenPaused ()
	{
		Level(1);
		// Worked numbers: drag 3 0 turns the player to 30 degrees and drag 0 10 tilts the gun to
		// 355, that is -5; a further 200 would reach -105 but stops at -60, shown as 300; while
		// paused, a drag changes neither.
		Play("drag 3 0", "drag 0 10");
		Assert.Equal(30, GameObject.Find("Player").transform.localEulerAngles.y, 2);
		Assert.Equal(355, GameObject.Find("GunPivot").transform.localEulerAngles.x, 2);
		Play("drag 0 200");
		Assert.Equal(300, GameObject.Find("GunPivot").transform.localEulerAngles.x, 2);
		Play("tap PauseButton", "drag 3 -200");
		Assert.Equal(30, GameObject.Find("Player").transform.localEulerAngles.y, 2);
		Assert.Equal(300, GameObject.Find("GunPivot").transform.localEulerAngles.x, 2);
	}

	[Fact]
	public void TheMinigunSpinsUpDamagesAndDestroysAHelicopterAndHolesWhatElseItHits ()
	{
		Level(2);
		int holes = Count(Play("hold Striker 0.2", "wait 0.6"), "Hole(Clone)");
		// The holes that the short hold leaves come in pairs.
		Assert.True(holes > 0 && holes % 2 == 0);
		Assert.Contains("sound: SoundManager PlayOneShot PlayerGunSound", output);
		Play("wait 0.3");
		HelicopterMoveTo heli = null;
		ParticleSystem shells = GameObject.Find("FxShells").GetComponent<ParticleSystem>();
		Vector3 at = GameObject.Find("Striker").transform.position - GameObject.Find("HudCamera").transform.position;
		// The touch sits at the Striker's place relative to the HudCamera, offset by the screen
		// centre (480, 320), and stays Stationary.
		Input.touches = new[] { new Touch { position = new Vector2(at.x + 480, at.y + 320), phase = TouchPhase.Stationary } };
		output = ComponentTests.Output(() =>
		{
			int frames = 0;
			// Steps at 60 frames a second, at most 600 frames (10 s), until some helicopter's
			// Health is 12 or less, when its fire effect shows; then on to at least 130 frames and
			// until that helicopter is destroyed.
			for (; (heli = Helis.FirstOrDefault(h => h.Health <= 12)) == null && frames < 600; frames++)
				Engine.Step(1 / 60f);
			Assert.True(heli.HeliFireDamage.activeSelf);
			for (; (frames < 130 || !heli.isDestroyed) && frames < 600; frames++)
				Engine.Step(1 / 60f);
		});
		Input.touches = new Touch[0];
		Assert.True(heli.isDestroyed);
		Assert.True(shells.isPlaying);
		Assert.Contains("sound: SoundManager PlayOneShot HeliBlastSound", output);
		string line = Play("wait 0.1");
		Assert.False(shells.isPlaying);
		Assert.Contains("HeliFireDestroy", line);
		Assert.Contains("Blast(Clone)", line);
		// The kill scores 200 and counts 1 of 2 targets, and only the other helicopter's position
		// stays taken.
		Assert.Contains("ScoreText=200 TargetText=1/2", line);
		Assert.Equal(1, GameObject.Find("HeliPositions").GetComponent<HeliPositionsController>().heliPositionsDictionary.Values.Count(free => !free));
		line = Play("wait 2");
		// Two seconds later the destroyed helicopter and all holes are gone.
		Assert.Equal(1, Count(line, "Gunship(Clone)"));
		Assert.DoesNotContain("Hole(Clone)", line);
	}

	[Fact]
	public void TheWeaponButtonsSwapTheMinigunAndTheLauncher ()
	{
		Level(1);
		string line = Play("tap LauncherButton");
		Assert.Contains("Bazooka RocketLauncher LauncherMissile", line);
		Assert.Contains("LauncherCountText=3/3", line);
		Assert.DoesNotContain("MiniGun", line);
		line = Play("tap MinigunButton");
		Assert.Contains("MiniGun Barrels Minigun1 Minigun2", line);
		Assert.DoesNotContain("Bazooka", line);
		Assert.DoesNotContain("LauncherCountText", line);
	}

	[Fact]
	public void RocketsDestroyAHelicopterOutrightBlastWhatElseTheyHitAndRunOut ()
	{
		Level(2);
		Play("wait 1.2", "tap LauncherButton");
		string line = Play("tap Striker");
		// One rocket fired: 3/3 drops to 2/3 and the missile model hides until about a second
		// later.
		Assert.Contains("LauncherCountText=2/3", line);
		Assert.DoesNotContain("LauncherMissile", line);
		Assert.Contains("sound: SoundManager PlayOneShot RPGFireSound", output);
		// A single rocket destroys a helicopter: 1/2 after 0.3 s.
		Assert.Contains("TargetText=1/2", Play("wait 0.3"));
		Assert.Contains("LauncherMissile", Play("wait 1"));
		// drag 1 0 turns the player 10 degrees, going by the 3-to-30 of the drag test, before the
		// last two rockets; with all three gone the count stays 0/3 and a tap plays no fire sound.
		Play("drag 1 0", "tap Striker", "wait 1");
		line = Play("tap Striker", "wait 1.5");
		Assert.Contains("TargetText=1/2", line);
		Assert.Contains("LauncherCountText=0/3", line);
		Assert.Equal(3, Count(line, "Blast(Clone)"));
		Assert.DoesNotContain("LauncherMissile", line);
		Assert.Contains("LauncherCountText=0/3", Play("tap Striker"));
		Assert.DoesNotContain("RPGFireSound", output);
	}

	[Fact]
	public void ClearingALevelUnlocksTheNextOnlyFromTheHighestAndShowsTheCompletionScreen ()
	{
		Level(1, 1);
		// With only level 1 unlocked, 3 s and a 2.5 s hold down its single helicopter; the HUD
		// goes and the engine sound stops.
		Assert.DoesNotContain("HudLayer", Play("wait 3", "hold Striker 2.5"));
		Assert.Contains("sound: Gunship(Clone) Stop HeliEngine", output);
		Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
		// The completion screen comes 5 s later, with an interstitial and time stopped.
		Assert.Contains("LevelCompletionLayer NextButton HomeButton", Play("wait 5"));
		Assert.Contains("ad: AdMob.showInterstitial", output);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Level2 Level3 Lock", Play("tap NextButton"));
		// Clearing level 1 again, below the highest unlocked, leaves the count at 2.
		Play("tap Level1", "wait 3", "hold Striker 2.5", "wait 5");
		Assert.Equal(2, PlayerPrefs.GetInt("levels_unlocked"));
		Assert.StartsWith("MainMenuScene:", Play("tap HomeButton"));
	}

	[Fact]
	public void GameOverStopsTimeStoresABeatenBestScoreAndRetriesWithFullHealth ()
	{
		Level(10);
		// Shooting first makes the score above zero before waiting for game over.
		Play("wait 1.2", "hold Striker 2.5");
		WaitFor(() => Constants.isGameOver);
		// PauseButton after game over shows the game-over layer, not the paused one.
		string line = Play("tap PauseButton");
		Assert.Contains("GameOverLayer RetryButton HomeButton", line);
		Assert.DoesNotContain("HudLayer", line);
		Assert.DoesNotContain("GamePausedLayer", line);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Score > 0);
		Assert.Equal(Game.Score, PlayerPrefs.GetFloat("best_score"));
		float best = Game.Score;
		// Retry resets score, targets, health and timeScale.
		Assert.Contains("ScoreText=0 TargetText=0/10", Play("tap RetryButton"));
		Assert.Equal(Constants.playerTotalHealth, Constants.PlayerHealth);
		Assert.Equal(1, Time.timeScale);
		WaitFor(() => Constants.isGameOver);
		Assert.Contains("sound: Gunship(Clone) Stop HeliEngine", output);
		// The second game over, with no shooting, keeps the first best score.
		Assert.Equal(best, PlayerPrefs.GetFloat("best_score"));
		Assert.StartsWith("MainMenuScene:", Play("tap HomeButton"));
		// Each hit takes two, so health can land on zero exactly: that ends the game too.
		Level(1);
		Constants.PlayerHealth = 2;
		WaitFor(() => Constants.isGameOver);
		Assert.Equal(0, Constants.PlayerHealth);
	}

	[Fact]
	public void PauseStopsTimeUntilResumeAndOffersRetryAndHome ()
	{
		Level(1);
		Play("wait 0.5", "tap PauseButton");
		Assert.Contains("ad: AdMob.showInterstitial", output);
		// Taken while paused; the helicopter must not move through the 1 s wait.
		Vector3 heli = GameObject.Find("Gunship(Clone)").transform.position;
		string line = Play("wait 1");
		Assert.Contains("GamePausedLayer ResumeButton RetryButton HomeButton", line);
		Assert.DoesNotContain("HudLayer", line);
		Assert.Equal(heli, GameObject.Find("Gunship(Clone)").transform.position);
		Assert.Contains("HudLayer", Play("tap ResumeButton"));
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(heli, GameObject.Find("Gunship(Clone)").transform.position);
		Play("tap PauseButton");
		Assert.Contains("ScoreText=0 TargetText=0/1", Play("tap RetryButton"));
		Assert.False(Constants.isGamePaused);
		Play("tap PauseButton");
		Assert.StartsWith("MainMenuScene:", Play("tap HomeButton"));
	}

	[Fact]
	public void EscapeDuringPlayReturnsToTheMenu ()
	{
		Level(1);
		Assert.StartsWith("MainMenuScene:", Play("wait 1", "key Escape"));
	}

	[Fact]
	public void TheWaveBannerSlidesOutAndBackThenTheLevelSendsItsHelicoptersAgain ()
	{
		Level(1);
		Transform wave = GameObject.Find("WaveCompleted").transform;
		Game.StartNewLevelAnimation();
		// Timeline after StartNewLevelAnimation: at 1.1 s the banner is at x 0, at 2.3 s at -11.2,
		// at 3.9 s one helicopter has come and the banner is still out, and at 5.5 s two have come
		// and it is back at 0.
		Play("wait 1.1");
		Assert.Equal(0, wave.localPosition.x, 3);
		Play("wait 1.2");
		Assert.Equal(-11.2f, wave.localPosition.x, 3);
		Assert.Equal(1, Count(Play("wait 1.6"), "Gunship(Clone)"));
		Assert.Equal(-11.2f, wave.localPosition.x, 3);
		Assert.Equal(2, Count(Play("wait 1.6"), "Gunship(Clone)"));
		Assert.Equal(0, wave.localPosition.x, 3);
		Assert.Contains("Level is initialized", output);
	}

	[Fact]
	public void SoundManagerAndHelicoptersStaySilentWhenSoundAndMusicAreOff ()
	{
		Start();
		// Sound and music go off on the menu, then level 1 is cleared with one helicopter
		// destroyed, and no SoundManager or Gunship sound line is printed.
		Play("tap SoundOnButton", "tap MusicOnButton", "tap PlayButton", "tap Level1", "wait 1.2", "hold Striker 2.5", "wait 2");
		Assert.Equal(1, Game.noOfHelisDestroyed);
		Assert.DoesNotContain("sound: SoundManager", output);
		Assert.DoesNotContain("sound: Gunship", output);
		Assert.False(GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying);
	}
}
