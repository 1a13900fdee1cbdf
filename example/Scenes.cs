// The build list: each scene made in code of plain objects with the game's own components, as the
// scripts expect them. Art is a placeholder with a name.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public static class Scenes
{
	/// <summary>
	/// An entry's index here is its build index for Application.LoadLevel(int) and
	/// Application.loadedLevel, and Main loads entry 0 when it gets no name. Each build runs while
	/// Host is building, so Awake is called only after the whole scene exists and every Set has
	/// been applied.
	/// </summary>
	public static readonly (string name, Action build)[] List =
	{
		("UnityChanSplash", () => Go("SplashScreen", typeof(UnityChan.SplashScreen))),
		("BlenderSplash", () => { Fade(); Go("Splash", typeof(SplashBlender)); }),
		("SelteBexSplash", () => { Fade(); Go("Splash", typeof(AudioSource), typeof(SplashFading), typeof(SplashS4P))
			.Set<SplashS4P>(s => { s.piece = Clip("piece"); s.shake = Clip("shake"); s.slam = Clip("slam"); }); }),
		("Loading", () => { GameObject fade = Fade(); Go("Loading", typeof(LoadingScreen)).Set<LoadingScreen>(l => l.fade = fade); }),
		("MainMenu", MainMenu),
		("Level01", Level01),
	};

	static void MainMenu()
	{
		Fade();
		Go("Canvas", typeof(FadeOut));
		Child("Check", UI("CameraOptions"), V(0, 0, 0), typeof(RectTransform));
		At("CharPosition", V(0, 0, 5));
		Go("Menu", typeof(UIButtonsMenu), typeof(CharMainMenu)).Set<CharMainMenu>(m => { m.Shi = Prefab("Shi"); m.Lyn = Prefab("Lyn"); });
		// Host.Prefab takes MenuMaze out of the scene, so it gets no Awake, Start or Update and
		// Find can't reach it; Maze gets it through mMenu.
		GameObject maze = Prefab("MenuMaze", typeof(MoveForward)).Set<MoveForward>(m => m.Speed = 2);
		At("Maze", V(0, 0, -20)).AddComponent<MainMenuMaze>().mMenu = maze;
	}

	static void Level01()
	{
		// Set returns its object, so calls chain; each Set needs its component to be among the
		// types just added, because it looks the component up and does not add it.
		Go("MainControlGame", typeof(AudioSource), typeof(UIControllerGame), typeof(UIAllCounters), typeof(UIButtonsGame))
			.Set<UIControllerGame>(u => u.winSound = Clip("win")).Set<UIAllCounters>(u => u.pick = Clip("pick"));
		Child("Check", UI("CameraOptions"), V(0, 0, 0), typeof(RectTransform));
		foreach (string name in new[] { "NormalUI", "DeadUI", "WinUI" })
			UI(name);
		foreach (string name in new[] { "star01b", "star02b", "star03b", "Stars 1", "Stars 2", "Stars 3", "HaveKey" })
			UI(name).transform.localScale = V(0, 0, 0);
		foreach (string name in new[] { "Timmer", "DeathsCount", "TimeWin", "DeathWin" })
			UI(name, typeof(Text));
		Go("WinCamera", typeof(Camera)).GetComponent<Camera>().enabled = false;

		Go("CharacterSpawn");
		// Both players are built as prefabs by Player and handed to SummonCharacter rather than
		// placed in the scene.
		Go("Summon", typeof(SummonCharacter)).Set<SummonCharacter>(s => { s.Shi = Player("Shi"); s.Lyn = Player("Lyn"); });
		// At y -0.5 with a height of 1 the ground spans y -1 to 0, so its top is the level 0 that
		// the traps and pickups stand on; Physics.Raycast takes the box size from this localScale.
		At("Ground", V(0, -0.5f, 0), typeof(BoxCollider)).transform.localScale = V(200, 1, 200);
		Go("Walls");
		Go("Cheats", typeof(Cheats));

		Trigger("Spikes", V(-10, 0, 0), typeof(Kill));
		GameObject gear = At("BigGear", V(-10, 2, 10), typeof(AudioSource), typeof(BigGear));
		GameObject teeth = Trigger("GearTeeth", V(-10, 3, 10), typeof(Kill));
		// The teeth are parented after they are made, so the kill trigger belongs to the gear's
		// hierarchy and Host's clone and destroy take it along with the gear.
		teeth.transform.parent = gear.transform;
		gear.Set<BigGear>(b => { b.gearSound = Clip("gear"); b.killer = teeth; });
		Trigger("Blades", V(-10, 1, 20), typeof(AudioSource), typeof(Blades), typeof(Kill))
			.Set<Blades>(b => { b.objB = At("BladesEnd", V(-14, 1, 20)); b.speed = 1; b.bladeSound = Clip("blade"); });
		At("Crush", V(-10, 0, 30), typeof(AudioSource), typeof(Crush)).Set<Crush>(c => {
			// Each crusher is a kill trigger 3 units up, and its end marker lies 3 units below it
			// at y 0.
			c.obj1 = Trigger("Crusher1", V(-12, 3, 30), typeof(Kill)); c.obj1Dest = At("Crusher1End", V(-12, 0, 30));
			c.obj2 = Trigger("Crusher2", V(-10, 3, 30), typeof(Kill)); c.obj2Dest = At("Crusher2End", V(-10, 0, 30));
			c.obj3 = Trigger("Crusher3", V(-8, 3, 30), typeof(Kill)); c.obj3Dest = At("Crusher3End", V(-8, 0, 30));
			c.speed = 0.5f; c.sound = Clip("crush"); });
		Trigger("Saw", V(-10, 0, 40), typeof(AudioSource), typeof(Saw), typeof(Kill))
			.Set<Saw>(s => { s.pA = At("SawA", V(-12, 0, 40)); s.pB = At("SawB", V(-8, 0, 40)); s.speed = 2; s.sawSound = Clip("saw"); });
		Trigger("Piston", V(-10, 1, 50), typeof(AudioSource), typeof(Piston), typeof(Kill)).Set<Piston>(p => {
			p.objB = At("PistonEnd", V(-13, 1, 50)); p.speedA = 1; p.speedB = 0.5f;
			p.Spark = Prefab("Spark"); p.pisBack = Clip("pistonBack"); p.pisGo = Clip("pistonGo"); });
		At("Rotor", V(-10, 2, 60), typeof(Rotate)).Set<Rotate>(r => r.speed = 2);
		GameObject plataform = At("Plataform", V(10, 0, 30), typeof(BoxCollider), typeof(AudioSource), typeof(Plataforms)).Set<Plataforms>(p => {
			p.timeStart = 1; p.fb = 0; p.plataformD = Clip("plataformDown"); p.plataformU = Clip("plataformUp");
			p.plataformD2 = Clip("plataformDownEnd"); p.plataformU2 = Clip("plataformUpEnd"); });
		plataform.tag = "Plateform";
		plataform.transform.localEulerAngles = V(270, 0, 0);
		At("Floater", V(10, 1, 40), typeof(Leitate)).Set<Leitate>(l => { l.speed = 2; l.height = 1; });

		// Stars 1 to 3 sit at z 5, 10 and 15 on the x 10 line, ahead of the key at z 20.
		for (int i = 1; i <= 3; i++)
			Trigger("Star" + i, V(10, 0, 5 * i), typeof(StarsKey)).Set<StarsKey>(s => s.isStar = true);
		Trigger("Key", V(10, 0, 20), typeof(StarsKey)).Set<StarsKey>(s => s.isKey = true);
		GameObject elevator = Trigger("Elevator", V(20, 0, 0), typeof(Animation), typeof(MoveDown));
		// Both Elevator triggers below refer to this one elevator object, whose MoveDown starts
		// disabled.
		elevator.GetComponent<MoveDown>().enabled = false;
		Trigger("ElevatorLock", V(20, 0, -3), typeof(Elevator)).Set<Elevator>(e => { e.isLock = true; e.elevator = elevator; });
		Trigger("ElevatorButton", V(20, 0, 1), typeof(Elevator)).Set<Elevator>(e => { e.isButton = true; e.elevator = elevator; });
		Trigger("Goal", V(30, 0, 0), typeof(Win));
	}

	/// <summary>A player prefab: the character, its cameras, the roll target and the dead body parts.</summary>
	static GameObject Player(string name)
	{
		// A player carries all of its scripts at once, and Host.Prefab takes it back out of the
		// scene at the end.
		GameObject p = Go(name, typeof(Rigidbody), typeof(Animator), typeof(CapsuleCollider), typeof(AudioSource), typeof(ThirdPersonCharacter),
			typeof(ThirdPersonUserControl), typeof(AnimSelect), typeof(Dead), typeof(CameraController), typeof(StepSounds), typeof(MovingP), typeof(Roll));
		p.tag = "Player";
		Child("GraphicsCharacter", p, V(0, 0, 0));
		GameObject cameras = Child("Cameras", p, V(0, 0, 0), typeof(SimpleMouseRotator));
		Child("CamerasTP", cameras, V(0, 2, -4), typeof(Camera)).tag = "MainCamera";
		Child("CameraFP", cameras, V(0, 1.6f, 0), typeof(Camera)).tag = "MainCamera";
		// The roll target is a child 3 units ahead in the player's local space, so it moves and
		// turns with the player.
		p.GetComponent<Roll>().objB = Child("RollTarget", p, V(0, 0, 3));
		// The body parts and DeadCam are prefabs of their own and are out of the scene from the
		// start.
		p.Set<Dead>(d => {
			d.ArmR = Prefab("ArmR"); d.ArmL = Prefab("ArmL"); d.LegR = Prefab("LegR"); d.LegL = Prefab("LegL");
			d.Head = Prefab("Head"); d.Body = Prefab("Body"); d.DeadCam = Prefab("DeadCam", typeof(Camera)); d.dead = Clip("dead"); });
		p.Set<StepSounds>(s => { s.RunSteps = Clip("run"); s.WalkSteps = Clip("walk"); s.Land = Clip("land"); });
		// Host.Prefab recurses through children, so the graphics, cameras and roll target leave
		// the scene along with the player.
		return Host.Prefab(p);
	}

	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static GameObject Go(string name, params Type[] types) => Child(name, null, V(0, 0, 0), types);

	static GameObject At(string name, Vector3 at, params Type[] types) => Child(name, null, at, types);

	/// <summary>
	/// The parent is set before localPosition, so at is measured from the parent, or from the world
	/// when parent is null.
	/// </summary>
	static GameObject Child(string name, GameObject parent, Vector3 at, params Type[] types)
	{
		var go = new GameObject(name, types);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = at;
		return go;
	}

	static GameObject Prefab(string name, params Type[] types) => Host.Prefab(Go(name, types));

	static GameObject UI(string name, params Type[] types) => Go(name, types.Append(typeof(RectTransform)).ToArray());

	/// <summary>
	/// The fade is a black Image with alpha 1, which makes it fully opaque.
	/// </summary>
	static GameObject Fade() => UI("Fade", typeof(Image)).Set<Image>(i => i.color = new Color(0, 0, 0, 1));

	/// <summary>
	/// Appends a BoxCollider and makes it a trigger; GetComponent returns the first Collider, which
	/// is the box only when types holds no other collider.
	/// </summary>
	static GameObject Trigger(string name, Vector3 at, params Type[] types)
	{
		GameObject go = At(name, at, types.Append(typeof(BoxCollider)).ToArray());
		go.GetComponent<Collider>().isTrigger = true;
		return go;
	}

	/// <summary>
	/// Hands set the T that the object already holds and returns the object, so that calls can
	/// chain.
	/// </summary>
	static GameObject Set<T>(this GameObject go, Action<T> set)
	{
		set(go.GetComponent<T>());
		return go;
	}
}
