/*
 * Drives the game's scenes through the static Engine harness as a player would. The constructor
 * resets the shared static state, and Console output is captured so that printed event lines can
 * be counted. Each test calls Load first, then advances frames, injects clicks and keys, and
 * asserts on drawn items, PlayerPrefs, component states and output lines. Every input helper runs
 * one Engine.Frame after its input, so the input is handled before the next assertion.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job: each builds its scene with the start's own scene code and drives it with the
/// engine's frames, clicks and keys, as a player would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Receives Console output from the constructor onwards; Lines splits it so tests can count
	/// event lines such as "ad: banner asked for".
	/// </summary>
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Receives Console error output; the walking-soldier test asserts it never contains "couldn't
	/// be called".
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// Statics outlive a scene, as in one run of the game, so each test begins as a fresh launch.
	/// </summary>
	public GameTests()
	{
		// Clearing prefs first means tests that need a saved value set it after construction and
		// before Load.
		PlayerPrefs.DeleteAll();
		// The game-over test leaves timeScale at 0, so it is put back to 1 here.
		Time.timeScale = 1f;
		// At 1/60 s a frame, Frames(60) advances one second of game time. Damage tests switch to
		// 1/30 just before their measured frame.
		Engine.Step = 1f / 60f;
		AudioListener.volume = 1f;
		Engine.HasQuit = false;
		MainMenuController.isQuit = false;
		menu_all.isQuit = menu_all.loadlevel = menu_all.nextlevel = false;
		MarineTroopHitDownRun.isEnemyHitDown = MarineTroopontower.isEnemyHitDown = MarineTroopHitDownToRun.isEnemyHitDown = false;
		MarineTroopHitDownRun.isDrawBloodTexture1 = MarineTroopontower.isDrawBloodTexture = false;
		// xUnit builds a new instance for each test, so each test gets empty writers.
		Console.SetOut(output);
		Console.SetError(log);
	}

	[Fact]
	public void MainMenuAsksForTheBannerKeepsTheMusicChoiceAndPlays()
	{
		Load(0);
		Assert.Equal(1, Lines().Count(l => l == "ad: banner asked for"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		MainMenuController menu = Find<MainMenuController>();
		Click(400, 600);
		Click(1200, 500);
		Assert.True(Drew("soundDialogue"));
		// Turning music off is checked in three places: the component, the MusicOn string and the
		// MusicPlay int.
		Assert.False(menu.music.enabled);
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("MusicPlay"));
		Assert.Equal(1, PlayerPrefs.GetInt("MainMenu"));
		Click(1450, 300);
		Click(400, 250);
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuHelpStaysUntilAKeyAndEscapeAsksBeforeQuitting()
	{
		// Seeded before Load so the final assertion shows that quitting leaves the best score
		// untouched.
		PlayerPrefs.SetInt("bestscore", 7);
		Load(0);
		Click(1700, 50);
		Frames(2);
		Assert.True(Drew("helpimage"));
		Key(KeyCode.Space);
		Frames(1);
		Assert.False(Drew("helpimage"));
		Key(KeyCode.Escape);
		Assert.True(Drew("texQuit"));
		Click(1300, 650);
		Frames(1);
		Assert.False(Drew("texQuit"));
		Key(KeyCode.Escape);
		Click(600, 650);
		Assert.True(Engine.HasQuit);
		Assert.Equal(7, PlayerPrefs.GetInt("bestscore"));
	}

	[Fact]
	public void MenuAllStoresTheMusicChoiceAndPicksALevel()
	{
		// Passing true registers the menu_all variant of scene 0.
		Load(0, true);
		Click(1800, 100);
		Click(1200, 600);
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		// The volume assertion follows a frame, after the MusicOn pref has already been written.
		Frames(1);
		Assert.Equal(0f, AudioListener.volume);
		Click(1400, 300);
		Click(100, 200);
		Assert.Equal("level1", Application.loadedLevelName);
		ToTheMenu();
		Assert.True(Drew("leveltex"));
		Click(1500, 850);
		Assert.True(Drew("leveltex2"));
		Click(200, 850);
		Assert.Equal("level2", Application.loadedLevelName);
		ToTheMenu();
		Assert.False(Drew("leveltex2"));
		Click(100, 200);
		ToTheMenu();
		Click(200, 850);
		Assert.Equal("level1", Application.loadedLevelName);
		ToTheMenu();
		Assert.False(Drew("leveltex"));
		Key(KeyCode.Escape);
		Click(700, 700);
		Frames(1);
		// Neither quitting nor a still-open quit dialog is allowed after the second button.
		Assert.False(Engine.HasQuit || Drew("texQuit"));
		Key(KeyCode.Escape);
		Click(1400, 880);
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void LevelCountsDownAndPausesWithOneAd()
	{
		// With sound off in prefs, resuming from pause at (520, 500) must leave the volume at 0.
		PlayerPrefs.SetString("SoundOn", "False");
		Load(1);
		GamePlay gamePlay = Find<GamePlay>();
		Frames(30);
		Assert.Equal("Time Left: 00:00:59", gamePlay.display.text);
		Frames(60);
		Assert.Equal("Time Left: 00:00:58", gamePlay.display.text);
		Assert.True(Drew("caution"));
		Frames(160);
		Assert.False(Drew("caution"));
		Key(KeyCode.Escape);
		Frames(3);
		// Three paused frames must produce exactly one interstitial request.
		Assert.Equal(1, Lines().Count(l => l == "ad: interstitial asked for"));
		Assert.False(gamePlay.fpsController.enabled || gamePlay.fpsInputController.enabled || gamePlay.gunHandle.enabled);
		Assert.True(Drew("gamePause"));
		Click(520, 500);
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(gamePlay.fpsController.enabled && gamePlay.fpsInputController.enabled && gamePlay.gunHandle.enabled);
		Key(KeyCode.Escape);
		Click(850, 500);
		// The restart button prints the activity indicator line and then the level load, as the
		// last two lines.
		Assert.Equal(new[] { "activity indicator started: Large", "level loaded: 1 level1" }, Lines().TakeLast(2));
	}

	[Fact]
	public void WalkingSoldierWakesWalksUpAndShootsThePlayerDown()
	{
		Load(1);
		MarineTroopHitDownRun soldier = Find<MarineTroopHitDownRun>();
		Assert.False(soldier.enabled);
		// Placing the player at (0, 0, -45) is what enables the dormant soldier within one frame.
		Move(0f, 0f, -45f);
		Frames(1);
		Assert.True(soldier.enabled);
		Frames(150);
		Key(KeyCode.Escape);
		Click(850, 500);
		Frames(1);
		// The restart at (850, 500) reloads the level, so the soldier is looked up again.
		soldier = Find<MarineTroopHitDownRun>();
		Move(0f, 0f, -45f);
		Frames(300);
		// The soldier halts between 4.5 and 5 units from the player and switches to its attack
		// animation.
		Assert.InRange(Vector3.Distance(soldier.transform.position, new Vector3(0f, 0f, -45f)), 4.5f, 5f);
		Assert.True(soldier.animation.IsPlaying("attackAnim"));
		Engine.Step = 1f / 30f;
		float health = GamePlay.playerHealth;
		Frames(1);
		// With a 1/30 s step, one frame costs 1.8 health, compared to three decimal places.
		Assert.Equal(health - 1.8f, GamePlay.playerHealth, 3);
		Assert.Contains("sound played: zombieAttack1", Lines());
		Assert.DoesNotContain("couldn't be called", log.ToString());
		// Bounded at 1200 frames so the test still ends if health never reaches 0.
		for (int frame = 0; frame < 1200 && GamePlay.playerHealth > 0f; frame++)
		{
			Frames(1);
		}
		// Extra frames give the game-over screen time to appear after health reaches 0.
		Frames(30);
		Assert.True(Drew("gameOverTexture"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, Lines().Count(l => l == "sound played: deathMusic"));
		Click(1200, 500);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TowerSoldierTurnsInPlaceAndShootsOnlyWhileTheGameRuns()
	{
		Load(1);
		Move(57f, 0f, 2f);
		Frames(10);
		Key(KeyCode.Escape);
		Click(850, 500);
		Frames(1);
		MarineTroopontower soldier = Find<MarineTroopontower>();
		Vector3 place = soldier.transform.position;
		Move(50f, 0f, 10f);
		Frames(150);
		// The soldier's forward vector must lie within 0.01 of the normalized (-1, 0, 1).
		Assert.InRange(Vector3.Distance(soldier.transform.TransformDirection(0f, 0f, 1f), new Vector3(-1f, 0f, 1f).normalized), 0f, 0.01f);
		Assert.True(soldier.animation.IsPlaying("moveAnim"));
		Move(57f, 0f, 2f);
		Frames(10);
		Engine.Step = 1f / 30f;
		float health = GamePlay.playerHealth;
		Frames(1);
		Assert.Equal(health - 1f, GamePlay.playerHealth, 3);
		Assert.True(Drew("blood"));
		// Its position stays the same while it fires, unlike the walking soldiers.
		Assert.Equal(place, soldier.transform.position);
		Key(KeyCode.Escape);
		health = GamePlay.playerHealth;
		// Thirty paused frames must not change health.
		Frames(30);
		Assert.Equal(health, GamePlay.playerHealth);
	}

	[Fact]
	public void RunningSoldierGoesToItsPointAndShootsFromThere()
	{
		Load(1);
		MarineTroopHitDownToRun soldier = Find<MarineTroopHitDownToRun>();
		Vector3 place = soldier.transform.position;
		Frames(30);
		// Before the player approaches, the soldier stays where it started.
		Assert.Equal(place, soldier.transform.position);
		Move(-34f, 0f, 0f);
		Frames(300);
		// It stops 4.5 to 5 units from its own destPoint, not from the player.
		Assert.InRange(Vector3.Distance(soldier.transform.position, soldier.destPoint.position), 4.5f, 5f);
		Engine.Step = 1f / 30f;
		float health = GamePlay.playerHealth;
		Frames(1);
		Assert.Equal(health - 6f, GamePlay.playerHealth, 3);
		Key(KeyCode.Escape);
		health = GamePlay.playerHealth;
		Frames(30);
		Assert.Equal(health, GamePlay.playerHealth);
	}

	[Fact]
	public void TimeUpLaunchesTheMissileThenEndsTheGame()
	{
		Load(1);
		GamePlay gamePlay = Find<GamePlay>();
		MissileFire missile = Find<MissileFire>();
		float height = missile.transform.position.y;
		// Runs at most 3600 frames (60 s at the default step) until the MissileFire pref becomes
		// nonzero.
		for (int frame = 0; frame < 3600 && PlayerPrefs.GetInt("MissileFire") == 0; frame++)
		{
			Frames(1);
		}
		Frames(12);
		Assert.True(gamePlay.explode.activeSelf);
		Assert.True(missile.playerCamera.enabled);
		Assert.False(missile.mainCamera.enabled || missile.gunView.enabled);
		Assert.False(gamePlay.fpsController.enabled || gamePlay.fpsInputController.enabled || gamePlay.gunHandle.enabled);
		Assert.True(missile.transform.position.y > height);
		Assert.False(Drew("gameOverTexture"));
		// 6 * 60 frames is six seconds at the 1/60 step.
		Frames(6 * 60);
		Assert.True(Drew("gameOverTexture"));
	}

	[Fact]
	public void ClearedLevelLeadsOnToLevel2AndBackToTheMenu()
	{
		// Both prefs are seeded before Load so that the level opens on the cleared dialog.
		PlayerPrefs.SetInt("LevelCleared", 1);
		PlayerPrefs.SetInt("Level", 1);
		Load(1);
		Assert.True(Drew("levelCleared"));
		Click(700, 500);
		Assert.Equal("level2", Application.loadedLevelName);
		Frames(1);
		Assert.True(Drew("levelCleared"));
		Click(700, 500);
		Assert.Equal(0, Application.loadedLevel);
	}

	static void Load(int level, bool menuAll = false)
	{
		// Registers the scenes again on every load, then runs one frame so Find can see the new
		// objects.
		Scenes.Register(menuAll);
		Engine.LoadLevel(level);
		Engine.Frame();
	}

	/// <summary>
	/// Pauses the level and takes the pause dialog's Main menu button, then runs the menu's first
	/// frame.
	/// </summary>
	static void ToTheMenu()
	{
		// One frame runs before Escape, so a level that has just loaded has already been
		// processed.
		Frames(1);
		Key(KeyCode.Escape);
		Click(1200, 500);
		Assert.Equal(0, Application.loadedLevel);
		Frames(1);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
	}

	static void Click(float x, float y)
	{
		Engine.Click(x, y);
		Engine.Frame();
	}

	static void Key(KeyCode key)
	{
		Engine.Press(key);
		Engine.Frame();
	}

	static void Move(float x, float y, float z)
	{
		GameObject.Find("Player").transform.position = new Vector3(x, y, z);
	}

	/// <summary>
	/// Looks up the engine's Drawn record by name.
	/// </summary>
	static bool Drew(string name)
	{
		return Engine.Drawn.Exists(d => d.name == name);
	}

	static T Find<T>() where T : Component
	{
		// Returns the first match in Engine.Objects order. First throws when there is none, so
		// Find must follow Load.
		return Engine.Objects.SelectMany(o => o.GetComponents<T>()).First();
	}

	string[] Lines()
	{
		// RemoveEmptyEntries drops the empty piece after the final newline.
		return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}
}
