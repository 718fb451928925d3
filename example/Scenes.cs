// The scenes, built in code: the build list and one builder for each scene the game loads.
// Art and sound are blank placeholders; scene data the game reads is set to plain values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Build index 0 starts the boot chain: splash (loads 1), load animation (loads 2), intro (preloads 3), menu.</summary>
	public static readonly string[] Boot = { "SplashScreen", "LoadAnim", "Intro", "02_Start" };
	/// <summary>The levels come next (index 4 on: the plain ones in order, then the dark ones), as the developer's pickers count; these after them.</summary>
	static readonly string[] AfterLevels = { "Loading", "CutScene01", "CutScene02", "CutScene03", "CutScene04", "CutSceneOutro" };

	public static void Register()
	{
		Engine.BuildList.Clear();
		Engine.BuildList.AddRange(Boot);
		Engine.RegisterScene("SplashScreen", Splash);
		Engine.RegisterScene("LoadAnim", () => Add<TestLoadAnim>("LoadAnim"));
		Engine.RegisterScene("Intro", Intro);
		Engine.RegisterScene("02_Start", Menu);
		Engine.RegisterScene("Loading", Loading);
		Engine.RegisterScene("CutScene01", () => Movie(CutScene.first));
		Engine.RegisterScene("CutScene02", () => Movie(CutScene.seconds));
		Engine.RegisterScene("CutScene03", () => Movie(CutScene.third));
		Engine.RegisterScene("CutScene04", () => Movie(CutScene.four));
		Engine.RegisterScene("CutSceneOutro", () => Movie(CutScene.outro));
		// The developer's scenes, outside the build list (the host starts one given by name).
		Engine.RegisterScene("StartScreen", () => Add<StartScreen>("StartScreen"));
		Engine.RegisterScene("TestScene", TestScene);
		Engine.RegisterScene("XboxController", XboxTest);
		List<string> dark = new List<string>();
		for (int world = 1; world <= 5; world++)
			for (int level = 1; level <= (world == 5 ? 10 : 15); level++)
			{
				string name = "Level_" + world.ToString("00") + level.ToString("00");
				Engine.BuildList.Add(name);
				Engine.RegisterScene(name, () => Level(name));
				if (world == 5) continue;
				dark.Add(name + "dm");
				Engine.RegisterScene(name + "dm", () => Level(name + "dm"));
			}
		Engine.BuildList.AddRange(dark);
		Engine.BuildList.AddRange(AfterLevels);
	}

	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	/// <summary>The managers every scene has: sound, particles, Steam.</summary>
	static void Common()
	{
		if (!Sound_Manager.Instance()) Fill(Add<Sound_Manager>("Sound_Manager").gameObject);
		if (!Particle_Manager.Instance()) Fill(Add<Particle_Manager>("Particle_Manager").gameObject);
		if (!SteamManager.s_instance) Add<SteamManager>("SteamManager");
	}

	/// <summary>The boot scene: also the game's first-start script (first-launch resolution, Steam's language).</summary>
	static void Splash()
	{
		Common();
		Fill(Add<SetStartLAng>("SetStartLAng").gameObject);
		SplashScreenDead splash = Add<SplashScreenDead>("SplashScreen");
		splash.gameObject.AddComponent<AudioSource>();
		splash.gameObject.AddComponent<CameraFade>();
		splash.playMovieObject = new GameObject("playMovieObject");
		splash.playMovieObject.AddComponent<Renderer>();
		Fill(splash.gameObject);
	}

	static void Intro()
	{
		Common();
		CutScenes intro = Add<CutScenes>("Intro");
		SmoothMoves.BoneAnimation anim = Add<SmoothMoves.BoneAnimation>("IntroAnimation", intro.transform);
		anim.AddClip("Intro", 4f);
		anim.AddUserTrigger("Intro", 4f, "EndIntro");
		anim.Play("Intro");
		Fill(intro.gameObject);
	}

	/// <summary>
	/// The developer's test scene: the menu under the debug overlays (the IMGUI level pickers, the kept
	/// build label and X key's controller switch), the old level buttons (StartMe) and a double-click test.
	/// </summary>
	static void TestScene()
	{
		Menu();
		Add<MainMenu>("MainMenu").gameObject.AddComponent<DontDestroy>(); // the picker stays over the scenes it loads
		Add<TestHelper>("TestHelper");
		Add<BuildID>("BuildID");
		StartMe levels = Add<StartMe>("StartMe");
		levels.loading = Hidden("loading", levels.transform);
		for (int i = 1; i <= 10; i++) Button("Level" + i, levels.transform, levels, "Level" + i);
		Button("DoubleClickTest", levels.transform, Add<TestDoubleClick>("TestDoubleClick"), "DoubleClick");
	}

	/// <summary>The controller test scene: the cube the sticks move, a ball, and the camera the pad zooms.</summary>
	static void XboxTest()
	{
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		XboxController pad = cam.AddComponent<XboxController>();
		pad.cude = new GameObject("Cube").transform;
		pad.ball = new GameObject("Ball");
		pad.ball.AddComponent<Rigidbody>();
	}

	static void Loading()
	{
		Common();
		Fill(Add<LoadingScreen>("Loading").gameObject);
	}

	static void Movie(CutScene which)
	{
		Common();
		PlayVideo video = Add<PlayVideo>("CutScene");
		video.cutScene = which;
		video.gameObject.AddComponent<AudioSource>();
		video.playMovieObject = new GameObject("playMovieObject");
		video.playMovieObject.AddComponent<Renderer>();
		video.playMovieObject.AddComponent<MovieTextureResize>();
		Fill(video.gameObject);
	}

	/// <summary>
	/// Fills every still-empty public object field of the game's components under root with a blank
	/// object of that type, as a scene file would: the scene's one instance of a game class where
	/// there is one, else a new child object named after the field (a blank GameObject carries an
	/// Animation, as the scene's animated panels do). Collections and strings that the
	/// engine never leaves null start empty. Fields named in leaveEmpty stay unassigned.
	/// </summary>
	public static void Fill(GameObject root, params string[] leaveEmpty)
	{
		Assembly game = typeof(Game_Manager).Assembly;
		var queue = new Queue<Component>(root.GetComponentsInChildren<Component>(true));
		var seen = new HashSet<Component>();
		while (queue.Count > 0)
		{
			Component c = queue.Dequeue();
			if (!seen.Add(c) || c.GetType().Assembly != game) continue;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null || leaveEmpty.Contains(f.Name) || f.IsInitOnly) continue;
				object value = Blank(f.FieldType, f.Name, c.transform, queue);
				if (value != null) f.SetValue(c, value);
			}
		}
	}

	static object Blank(Type type, string name, Transform parent, Queue<Component> queue)
	{
		if (type == typeof(string)) return "";
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType) return Activator.CreateInstance(type);
		if (type == typeof(GameObject))
		{
			GameObject blank = Child(name, parent);
			blank.AddComponent<Animation>();
			return blank;
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			if (type == typeof(Transform)) return Child(name, parent).transform;
			Component existing = type.Assembly == typeof(Game_Manager).Assembly
				? Resources.FindObjectsOfTypeAll(type).Cast<Component>().FirstOrDefault() : null;
			if (existing) return existing;
			Type concrete = type == typeof(Collider) ? typeof(BoxCollider) : type;
			if (concrete.IsAbstract) return null;
			Component made = Child(name, parent).AddComponent(concrete);
			queue.Enqueue(made);
			return made;
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}

	static GameObject Child(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}
}
