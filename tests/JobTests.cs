/*
 * Drives the game's scenes end to end: each test calls Start to reset shared state and load a
 * scene, feeds command lines (run, press, release, call, touch, stand, leave) through Program.Do,
 * and then checks what the scripts left on objects looked up by name, such as scale, position,
 * angles, clip play counts, texts, enabled flags, the current scene and static counters. Start has
 * to come first in every test, because keys, counters and the time scale otherwise carry over from
 * the previous test. One test instead runs the built program twice as a child process to see
 * settings kept between runs.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one shared state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of the game, through the example's scenes and commands.</summary>
public class JobTests
{
	/// <summary>
	/// Releases every key these tests press, since HoldingShio4HidesTheWalls ends with s, h, i, o
	/// and 4 still held. deathN, haveKey and timeScale are static, so they outlive a scene load and
	/// are reset here by hand. SaveLoadData's character and camera choice is not reset, so tests
	/// that depend on it set it themselves before calling Start.
	/// </summary>
	static void Start(string scene, params string[] lines)
	{
		foreach (string key in new[] { "w", "d", "c", "left shift", "space", "escape", "return", "s", "h", "i", "o", "4" })
			Host.Release(key);
		UIAllCounters.deathN = 0;
		UIAllCounters.haveKey = false;
		Time.timeScale = 1;
		Host.Start(Scenes.List, scene);
		Do(lines);
	}

	static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Do(line);
	}

	/// <summary>
	/// Program.Find has to return inactive objects too, because tests read activeSelf as false
	/// through it (Walls, GearTeeth). GameObject.Find is used instead wherever the test expects
	/// null for an inactive or destroyed object.
	/// </summary>
	static GameObject O(string name) => Program.Find(name);

	/// <summary>
	/// Compared as text; the UI panels checked here sit at (0, 0, 1) before they are opened and at
	/// (1, 1, 1) after.
	/// </summary>
	static string Scale(string name) => O(name).transform.localScale.ToString();

	static Vector3 At(string name) => O(name).transform.position;

	/// <summary>
	/// Gives 0 for a clip this object's AudioSource never played, since the counts are keyed by
	/// clip name.
	/// </summary>
	static int Plays(string name, string clip) => O(name).GetComponent<AudioSource>().plays.GetValueOrDefault(clip);

	static string Text(string name) => O(name).GetComponent<Text>().text;

	[Fact]
	public void SplashScreensFadeAndLeadToTheLoadingScreen()
	{
		// Worked timing: after 1.1 of run the scene is BlenderSplash with Fade fully clear; it
		// must still be there 3.8 later and gone 0.3 after that, which pins its length to between
		// 3.8 and 4.1.
		Start("UnityChanSplash", "call SplashScreen NextLevel", "run 1.1");
		Assert.Equal("BlenderSplash", Host.scene);
		Assert.True(O("Fade").GetComponent<Image>().color.a <= 0);
		Do("run 3.8");
		Assert.Equal("BlenderSplash", Host.scene);
		Do("run 0.3");
		Assert.Equal("SelteBexSplash", Host.scene);
		// The Splash sound and fade methods are called directly, and each clip must be played
		// exactly once; the scene then holds through 3.0 (1.1 + 1.9) and has changed by 3.2.
		Do("run 1.1", "call Splash pieceSound", "call Splash shakeSound", "call Splash slamSound", "call Splash fadeOut", "run 1.9");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Plays("Splash", "piece"), Plays("Splash", "shake"), Plays("Splash", "slam") });
		Assert.Equal("SelteBexSplash", Host.scene);
		Do("run 0.2");
		Assert.Equal("Loading", Host.scene);
		// The splash passes its target to the loading screen through the static LoadingScreen.lvl.
		Assert.Equal("MainMenu", LoadingScreen.lvl);
	}

	[Fact]
	public void LoadingScreenLoadsTheLevelAfterFadingIn()
	{
		// From the menu, Loading is reached by 1.0 of run (0.1 + 0.9) and Level01 within 0.2 more.
		Start("MainMenu", "run 0.1", "call Menu loadlvl Level01", "run 0.9");
		Assert.Equal("Loading", Host.scene);
		Do("run 0.2");
		Assert.Equal("Level01", Host.scene);
	}

	[Fact]
	public void LoadingScreenFallsBackToMainMenu()
	{
		// lvl is static and earlier tests leave it set, so it is cleared here to make the loading
		// screen take its MainMenu fallback.
		LoadingScreen.lvl = null;
		Start("Loading", "run 1.1");
		Assert.Equal("MainMenu", Host.scene);
	}

	[Fact]
	public void MainMenuFadesTogglesOptionsSavesTheCameraAndSwapsTheCharacter()
	{
		SaveLoadData.changeChar(0);
		Start("MainMenu");
		// Set after Start but before any run, so the check below shows the menu itself clears both
		// counters once it runs.
		UIAllCounters.deathN = 2;
		UIAllCounters.haveKey = true;
		Do("run 1.1");
		Assert.Equal((0, false), (UIAllCounters.deathN, UIAllCounters.haveKey));
		Assert.Equal("(0, 0, 1)", Scale("Fade"));
		Assert.Equal("(0, 0, 1)", Scale("CameraOptions"));
		Do("call Menu optionsMenu");
		Assert.Equal("(1, 1, 1)", Scale("CameraOptions"));
		// Camera type 1 puts the Check marker at (-75, 0, 0); type 2 puts it at (-75, -30, 0), as
		// later tests check.
		Do("call Menu cameraButton 1");
		Assert.Equal(1, PlayerPrefs.GetInt("CamType"));
		Assert.Equal("(-75, 0, 0)", O("Check").transform.localPosition.ToString());
		Assert.Equal(At("CharPosition"), At("Shi(Clone)"));
		// Swapping from character 0 to 1 destroys the Shi clone, stores 1 and places Lyn at
		// CharPosition.
		Do("call Menu ShiLyn");
		Assert.Equal(1, PlayerPrefs.GetInt("ShiLyn"));
		Assert.Null(GameObject.Find("Shi(Clone)"));
		Assert.Equal(At("CharPosition"), At("Lyn(Clone)"));
		Do("call Canvas fadeNow", "run 0.5");
		// Halfway through, after 0.5 of the fade, the alpha is near 0.5 and Fade has been opened
		// to full scale.
		Assert.InRange(O("Fade").GetComponent<Image>().color.a, 0.4f, 0.6f);
		Assert.Equal("(1, 1, 1)", Scale("Fade"));
		Assert.InRange(At("MenuMaze(Clone)").z, -16.95f, -16.75f);
		Do("run 6");
		// Six more of run leaves two maze clones alive at once.
		Assert.Equal(2, Host.objects.FindAll(o => o.name == "MenuMaze(Clone)").Count);
		Do("call Menu exitGame");
		Assert.True(Host.quit);
	}

	[Fact]
	public void SavedSettingsAreThereAtTheNextStart()
	{
		// Both runs share one fresh temporary working directory, so the second run can only see
		// what the first one left there.
		string dir = Directory.CreateTempSubdirectory().FullName;
		RunExample(dir, "call Menu cameraButton 2\ncall Menu ShiLyn\n");
		string shown = RunExample(dir, "show Check\nshow Lyn(Clone)\n");
		// (-75, -30, 0) is where camera type 2 puts Check, so the camera choice was kept; Lyn
		// being the active clone shows the character choice was kept.
		Assert.Contains("local (-75, -30, 0)", shown);
		Assert.Contains("Lyn(Clone): active True", shown);
	}

	static string RunExample(string dir, string input)
	{
		// Closing standard input after the commands lets the child see end of input, and output is
		// read to the end before WaitForExit so a full pipe cannot stall it.
		var start = new ProcessStartInfo("dotnet") { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add(typeof(Program).Assembly.Location);
		start.ArgumentList.Add("MainMenu");
		using Process process = Process.Start(start);
		process.StandardInput.Write(input);
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output;
	}

	[Fact]
	public void LevelStartSummonsTheStoredCharacterAtTheSpawn()
	{
		// Character 1 summons Lyn and 0 summons Shi; either way the Player object is the clone
		// itself, placed at CharacterSpawn.
		SaveLoadData.changeChar(1);
		Start("Level01");
		Assert.Equal("Lyn(Clone)", O("Player").name);
		SaveLoadData.changeChar(0);
		Start("Level01");
		Assert.Equal("Shi(Clone)", O("Player").name);
		Assert.Equal(At("CharacterSpawn"), At("Player"));
	}

	[Fact]
	public void PlayerWalksJumpsRollsAndRidesPlatforms()
	{
		// Camera type is set because Start leaves whatever the previous test stored.
		SaveLoadData.changeCam(0);
		Start("Level01", "run 0.1", "press w", "run 1");
		// Worked speeds: one second holding w moves about 2 in z with 4 run sounds; 1.2 more with
		// shift moves only about 1.2 (3.2 - 2) with 2 walk sounds.
		Assert.InRange(At("Player").z, 1.9f, 2.1f);
		Assert.Equal(4, Plays("Player", "run"));
		Do("press left shift", "run 1.2", "release left shift");
		Assert.InRange(At("Player").z, 3.1f, 3.3f);
		Assert.Equal(2, Plays("Player", "walk"));
		Do("release w", "press space", "run 0.2", "release space");
		// A 0.2 press of space lifts the player above 0.4, and one second later it is back at y 0
		// with one land sound.
		Assert.True(At("Player").y > 0.4f);
		Do("run 1");
		Assert.Equal((0f, 1), (At("Player").y, Plays("Player", "land")));
		Do("press d", "run 0.2", "release d");
		Assert.True(At("Player").x > 0 && O("Player").transform.localEulerAngles.y > 0);

		Vector3 before = At("Player"), target = At("RollTarget");
		// While rolling, step sounds and user control are off and the Extras controller is swapped
		// in; by 1.2 in total everything is restored and the player sits at RollTarget. Positions
		// are compared as text, so only the printed precision has to match.
		Do("call Player Rolling", "run 0.1");
		Assert.False(O("Player").GetComponent<StepSounds>().enabled);
		Assert.False(O("Player").GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>().enabled);
		Assert.Equal("Extras", O("Player").GetComponent<Animator>().runtimeAnimatorController.name);
		Do("run 1.1");
		Assert.Equal(target.ToString(), At("Player").ToString());
		Assert.True(O("Player").GetComponent<StepSounds>().enabled);
		Assert.Equal("ThirdPersonAnimatorController", O("Player").GetComponent<Animator>().runtimeAnimatorController.name);
		Assert.NotEqual(before, At("Player"));

		// The Transform parent setter keeps world position, so parenting to the platform leaves
		// the player at RollTarget.
		Do("stand Player Plataform");
		Assert.Equal("Plataform", O("Player").transform.parent.gameObject.name);
		Assert.Equal(target.ToString(), At("Player").ToString());
		Do("leave Player Plataform");
		Assert.Null(O("Player").transform.parent);
	}

	[Fact]
	public void CameraTypeChoosesTheCameras()
	{
		foreach (int type in new[] { 0, 1, 2 })
		{
			SaveLoadData.changeCam(type);
			Start("Level01", "run 0.1");
			// Types 0 and 1 use the third-person camera with the character's graphics shown; type
			// 2 uses the first-person camera with them hidden; only type 1 enables mouse rotation.
			Assert.Equal(type != 2, O("CamerasTP").GetComponent<Camera>().enabled);
			Assert.Equal(type == 2, O("CameraFP").GetComponent<Camera>().enabled);
			Assert.Equal(type == 1, O("Cameras").GetComponent<SimpleMouseRotator>().enabled);
			Assert.Equal(type != 2, O("GraphicsCharacter").activeSelf);
		}
	}

	[Fact]
	public void CamerasAreLeftAloneAfterDeath()
	{
		SaveLoadData.changeCam(0);
		Start("Level01", "run 0.1", "touch Spikes Player", "run 0.1");
		// Type 0 shows GraphicsCharacter at start, so finding it inactive here means death hid it
		// and the camera setup did not turn it back on.
		Assert.False(O("GraphicsCharacter").activeSelf);
	}

	[Fact]
	public void SpikesKillThePlayerAndRetryKeepsTheDeaths()
	{
		// A death sets isDead, counts x 1, opens DeadUI, turns off both camera rigs and the
		// collider, plays dead once, and drops six body-part clones at the player's position plus
		// a DeadCam at (0, 6, 0) turned 90 on x.
		Start("Level01", "run 0.1", "touch Spikes Player", "run 0.1");
		Assert.True(O("Player").GetComponent<Dead>().isDead);
		Assert.Equal("x 1", Text("DeathsCount"));
		Assert.Equal("(1, 1, 1)", Scale("DeadUI"));
		Assert.False(O("CamerasTP").activeSelf || O("CameraFP").activeSelf);
		Assert.False(O("Player").GetComponent<CapsuleCollider>().enabled);
		Assert.Equal(1, Plays("Player", "dead"));
		foreach (string part in new[] { "ArmR", "ArmL", "LegR", "LegL", "Head", "Body" })
			Assert.Equal(At("Player"), At(part + "(Clone)"));
		Assert.Equal("(0, 6, 0) (90, 0, 0)", At("DeadCam(Clone)") + " " + O("DeadCam(Clone)").transform.localEulerAngles);

		// Return revives without adding a death; a second death followed by RetryDead shows x 2,
		// so the retry keeps the count.
		Do("press return", "run 0.1", "release return");
		Assert.False(O("Player").GetComponent<Dead>().isDead);
		Assert.Equal("x 1", Text("DeathsCount"));
		Do("touch Spikes Player", "call MainControlGame RetryDead", "run 0.1");
		Assert.Equal("x 2", Text("DeathsCount"));
	}

	[Fact]
	public void HazardsMoveInTheirCycles()
	{
		// Checkpoints at 1.05, 2.6, 3.1 and 4.9 of run. By 3.1 BigGear is back at exactly 12 with
		// its teeth hidden, and blades and the first crusher sit on their end markers; by 4.9 the
		// platform has come down and back up (270 on x, one sound each), the gear has sounded
		// twice and the rotor reads 132.
		Start("Level01", "run 1.05");
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
		Assert.Equal(1, Plays("Piston", "pistonGo"));
		Assert.InRange(At("Floater").y, 1.45f, 1.55f);
		Do("run 1.55");
		Assert.True(O("GearTeeth").activeSelf);
		Assert.True(O("BigGear").transform.localEulerAngles.z > 12);
		Assert.InRange(O("Plataform").transform.localEulerAngles.x, 300, 355);
		Do("run 0.5");
		Assert.Equal("(0, 0, 12)", O("BigGear").transform.localEulerAngles.ToString());
		Assert.False(O("GearTeeth").activeSelf);
		Assert.Equal(At("BladesEnd"), At("Blades"));
		Assert.Equal((1, 1), (Plays("Blades", "blade"), Plays("Crush", "crush")));
		Assert.Equal(At("Crusher1End"), At("Crusher1"));
		Assert.Equal(3, At("Crusher2").y);
		Do("run 1.8");
		Assert.Equal(At("SawB"), At("Saw"));
		Assert.Equal(270, O("Plataform").transform.localEulerAngles.x);
		Assert.Equal((1, 1), (Plays("Plataform", "plataformDownEnd"), Plays("Plataform", "plataformUpEnd")));
		Assert.Equal(2, Plays("BigGear", "gear"));
		Assert.Equal("(0, 0, 132)", O("Rotor").transform.localEulerAngles.ToString());
	}

	[Fact]
	public void ElevatorLockNeedsTheKeyAndTheButtonLowersIt()
	{
		Start("Level01", "run 0.1", "touch ElevatorLock Player");
		// Without the key, touching the lock plays no clip and leaves the lock in place.
		Assert.Null(O("Elevator").GetComponent<Animation>().clip);
		Assert.NotNull(GameObject.Find("ElevatorLock"));
		Do("touch Key Player", "touch ElevatorLock Player");
		Assert.Equal("OpenDoor", O("Elevator").GetComponent<Animation>().clip);
		Assert.Null(GameObject.Find("ElevatorLock"));
		// The button plays CloseDoor within 2 and enables MoveDown, which turns itself off within
		// 2.5 more with the elevator between -24.3 and -24.
		Do("touch ElevatorButton Player", "run 2");
		Assert.Equal("CloseDoor", O("Elevator").GetComponent<Animation>().clip);
		Assert.True(O("Elevator").GetComponent<MoveDown>().enabled);
		Do("run 2.5");
		Assert.False(O("Elevator").GetComponent<MoveDown>().enabled);
		Assert.InRange(At("Elevator").y, -24.3f, -24f);
	}

	[Fact]
	public void PickupsAreCountedShownAndTheKeyStaysHeldOnRetry()
	{
		Start("Level01", "run 0.1", "touch Star1 Player", "run 0.1");
		Assert.Null(GameObject.Find("Star1"));
		// Each star taken opens the next Stars slot: after Star1, Stars 1 is open and Stars 2 is
		// not.
		Assert.Equal("(1, 1, 1) (0, 0, 0)", Scale("Stars 1") + " " + Scale("Stars 2"));
		Do("touch Star2 Player", "touch Star3 Player", "touch Key Player", "run 1");
		Assert.Equal("(1, 1, 1) (1, 1, 1) (1, 1, 1)", Scale("Stars 2") + " " + Scale("Stars 3") + " " + Scale("HaveKey"));
		Assert.Equal(4, Plays("MainControlGame", "pick"));
		// Four pickups give four pick sounds; Timmer reads 1 after 1.2 of run in total.
		Assert.Equal("1", Text("Timmer"));

		// After a retry the stars are back but the key stays taken and shown, since haveKey is
		// static.
		Do("touch Spikes Player", "call MainControlGame RetryDead", "run 0.1");
		Assert.Null(GameObject.Find("Key"));
		Assert.NotNull(GameObject.Find("Star1"));
		Assert.Equal("(1, 1, 1)", Scale("HaveKey"));
	}

	[Fact]
	public void EscapePausesAndTheLevelButtonsWork()
	{
		Start("Level01", "run 0.1", "press escape", "run 0.02", "release escape");
		// Pausing brings the time scale near zero, shows the cursor and opens the options panel;
		// pressing escape again restores 1, hides the cursor and closes the panel.
		Assert.True(Time.timeScale < 0.001f && Cursor.visible);
		Assert.Equal("(1, 1, 1)", Scale("CameraOptions"));
		Do("call MainControlGame cameraButton 2");
		Assert.Equal("(-75, -30, 0)", O("Check").transform.localPosition.ToString());
		Do("press escape", "run 0.02", "release escape");
		Assert.True(Time.timeScale == 1 && !Cursor.visible);
		Assert.Equal("(0, 0, 1)", Scale("CameraOptions"));
		// exitLevel while paused must still leave the time scale at 1 in MainMenu.
		Do("press escape", "run 0.02", "release escape", "call MainControlGame exitLevel", "run 0.02");
		Assert.Equal(("MainMenu", 1f), (Host.scene, Time.timeScale));
		// loadlvl goes through Loading with LoadingScreen.lvl set to the requested level.
		Start("Level01", "run 0.1", "call MainControlGame loadlvl Level01", "run 0.02");
		Assert.Equal(("Loading", "Level01"), (Host.scene, LoadingScreen.lvl));
	}

	[Fact]
	public void GoalShowsTheWinScreenAndResetsTheCounters()
	{
		// One death and retry, then the key and Star1, then the goal: the win screen shows 1 for
		// time (1.6 of run) and 1 for deaths, with the first star at 1.3 scale and the second at
		// 0.
		Start("Level01", "run 0.1", "touch Spikes Player", "call MainControlGame RetryDead", "run 0.5",
			"touch Key Player", "touch Star1 Player", "run 1", "touch Goal Player", "run 0.1");
		Assert.True(O("WinCamera").GetComponent<Camera>().enabled);
		Assert.False(O("CamerasTP").activeSelf || O("CameraFP").activeSelf);
		Assert.Null(GameObject.Find("Goal"));
		Assert.Equal(("1", "1"), (Text("TimeWin"), Text("DeathWin")));
		Assert.Equal("(1.3, 1.3, 1.3) (0, 0, 0)", Scale("star01b") + " " + Scale("star02b"));
		Assert.Equal("(1, 1, 1)", Scale("WinUI"));
		Assert.Equal(1, Plays("MainControlGame", "win"));
		// Winning clears the static counters, and afterwards the player no longer moves with w and
		// its Rigidbody is kinematic.
		Assert.Equal((0, false), (UIAllCounters.deathN, UIAllCounters.haveKey));
		Vector3 frozen = At("Player");
		Do("press w", "run 0.5", "release w");
		Assert.Equal(frozen, At("Player"));
		Assert.True(O("Player").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void HoldingShio4HidesTheWalls()
	{
		// s, h, i and o held together leave the walls up; adding 4 hides them. The keys stay held,
		// and the next Start releases them.
		Start("Level01", "run 0.1", "press s", "press h", "press i", "press o", "run 0.05");
		Assert.True(O("Walls").activeSelf);
		Do("press 4", "run 0.05");
		Assert.False(O("Walls").activeSelf);
	}
}
