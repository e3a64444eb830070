// The example host: it plays the Unity engine's part for the scripts. It builds each level's
// objects as its scene would, runs Awake and Start once and Update on each frame, and turns typed
// commands into clicks and time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Host {
	/// <summary>
	/// Seconds of game time one frame stands for at time scale 1; Wait turns seconds into frames
	/// with it.
	/// </summary>
	public const float frameStep = 0.1f;
	/// <summary>
	/// The index is the level number, and Frame maps a scene name asked for through
	/// Application.LoadLevel back to its index here.
	/// </summary>
	public static readonly string[] levelNames = { "Loader", "MainMenu", "Classic", "TimeAttack" };

	public List<GameObject> objects = new List<GameObject>();
	public List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

	private List<IEnumerator> coroutines = new List<IEnumerator>();
	private bool started;

	/// <summary>
	/// Time and quitting are static and outlive each Host, so each new Host resets them before
	/// building the Loader level; PlayerPrefs are not reset.
	/// </summary>
	public Host () {
		Time.time = 0;
		Time.timeScale = 1;
		Application.quitting = false;
		Load(0);
	}

	public static void Main () {
		new Host().Run(Console.In, Console.Out);
	}

	/// <summary>
	/// Prints the state once at the start and again after each click or wait; any other line prints
	/// the usage and no state. Reading stops at the end of input or once a script calls
	/// Application.Quit, so later lines are never run.
	/// </summary>
	public virtual void Run (TextReader input, TextWriter output) {
		Print(output);
		string line;
		while(!Application.quitting && (line = input.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 3 && words[0] == "click")
				Click(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			else if(words.Length == 2 && words[0] == "wait")
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			else {
				output.WriteLine("commands: click X Y, wait S");
				continue;
			}
			Print(output);
		}
	}

	/// <summary>
	/// The button counts as released for this one frame only; putting it back to -1 keeps later
	/// frames from seeing the same click. With the camera CreateCamera places, click 2 0 lands on
	/// the quad at world x 2.
	/// </summary>
	public virtual void Click (float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.buttonUp = 0;
		Frame();
		Input.buttonUp = -1;
	}

	/// <summary>
	/// Runs Math.Round(seconds / frameStep) frames: wait 0.5 gives 5 frames, wait 1 gives 10, wait
	/// 0.04 none.
	/// </summary>
	public virtual void Wait (float seconds) {
		for(int frame = 0; frame < Math.Round(seconds / frameStep); frame++)
			Frame();
	}

	/// <summary>
	/// At time scale 0 Time.time stops, but Update still runs on every active behaviour, so a
	/// paused game still takes clicks. Awake and Start run only in the first frame after a load,
	/// Awake for all before any Start.
	/// </summary>
	public virtual void Frame () {
		Time.deltaTime = frameStep * Time.timeScale;
		Time.time += Time.deltaTime;
		if(!started) {
			started = true;
			foreach(MonoBehaviour behaviour in behaviours)
				Call(behaviour, "Awake");
			foreach(MonoBehaviour behaviour in behaviours)
				Call(behaviour, "Start");
		}
		foreach(MonoBehaviour behaviour in behaviours)
			if(behaviour.gameObject.activeSelf)
				Call(behaviour, "Update");
		// Coroutines waiting for the end of the frame go on now.
		coroutines.RemoveAll(coroutine => !coroutine.MoveNext());
		// A level asked for this frame is built only after every Update and coroutine step, so the
		// rest of the frame still runs on the old level.
		if(Application.levelToLoad is string sceneName)
			Load(Array.IndexOf(levelNames, sceneName));
		else if(Application.levelToLoad != null)
			Load((int)Application.levelToLoad);
	}

	/// <summary>
	/// Only public methods are found by name, and a behaviour without the method is skipped. A
	/// returned IEnumerator gets its first step at once and is kept only if it has more steps.
	/// </summary>
	public virtual void Call (MonoBehaviour behaviour, string method) {
		object result = behaviour.GetType().GetMethod(method)?.Invoke(behaviour, null);
		if(result is IEnumerator coroutine && coroutine.MoveNext())
			coroutines.Add(coroutine);
	}

	/// <summary>
	/// Clearing started makes the new level's Awake and Start run in the next Frame. Level 0 is
	/// just a loader that asks for MainMenu; every index but 0 and 1 gets the ingame objects.
	/// </summary>
	public virtual void Load (int level) {
		objects.Clear();
		behaviours.Clear();
		coroutines.Clear();
		started = false;
		Application.loadedLevel = level;
		Application.levelToLoad = null;
		if(level == 0)
			Add<loadlevel>(Create("Loader", 0, 0)).sceneName = levelNames[1];
		else if(level == 1)
			BuildMainMenu();
		else
			BuildIngame();
	}

	/// <summary>
	/// Buttons are added before the menu script, so their Awake and Start run first.
	/// </summary>
	public virtual void BuildMainMenu () {
		CreateCamera();
		MeshRenderer splash = Quad("Splash", 5, 0, "splash");
		TextMesh loading = Text("Loading", 0, -2, "LOADING...");
		TextMesh classicModeRecord = Text("ClassicRecord", 2, -1, "");
		TextMesh timedModeRecord = Text("TimeAttackRecord", 4, -1, "");
		UI_Button[] buttons = Buttons("Play", "Classic", "TimeAttack", "Music", "Sound", "Exit");
		UI_MainMenu menu = Add<UI_MainMenu>(Create("MainMenu", 0, 0));
		menu.splash = splash;
		menu.splashTime = 1;
		menu.loading = loading;
		menu.classicModeRecord = classicModeRecord;
		menu.timedModeRecord = timedModeRecord;
		menu.playButton = buttons[0];
		menu.classicModeButton = buttons[1];
		menu.timedModeButton = buttons[2];
		menu.musicButton = buttons[3];
		menu.soundButton = buttons[4];
		menu.exitButton = buttons[5];
		// Each level makes its own SoundManager; the settings carry over only through PlayerPrefs.
		menu.soundManager = CreateSoundManager();
	}

	public virtual void BuildIngame () {
		CreateCamera();
		TextMesh loading = Text("Loading", 0, -2, "LOADING...");
		TextMesh scoreUI = Text("Score", 0, 2, "0");
		TextMesh recordUI = Text("Record", 2, 2, "0");
		TextMesh timeUI = Text("Time", 4, 2, "0");
		MeshRenderer lifesUI = Quad("Lifes", 8, 2, "life");
		MeshRenderer overlay = Quad("Overlay", 5, 0, "overlay");
		UI_Button[] buttons = Buttons("Pause", "Resume", "Restart", "Music", "Sound", "Exit");
		UI_Ingame ui = Add<UI_Ingame>(Create("Ingame", 0, 0));
		ui.loading = loading;
		ui.scoreUI = scoreUI;
		ui.recordUI = recordUI;
		ui.timeUI = timeUI;
		ui.lifesUI = lifesUI;
		ui.overlay = overlay;
		ui.pauseButton = buttons[0];
		ui.resumeButton = buttons[1];
		ui.restartButton = buttons[2];
		ui.musicButton = buttons[3];
		ui.soundButton = buttons[4];
		ui.exitButton = buttons[5];
		ui.soundManager = CreateSoundManager();
	}

	public virtual void CreateCamera () {
		GameObject camera = Create("Camera", 0, 0);
		camera.transform.position = new Vector3(0, 0, -10);
		Camera.main = Add<Camera>(camera);
	}

	public virtual SoundManager CreateSoundManager () {
		GameObject gameObject = Create("SoundManager", 0, 0);
		SoundManager soundManager = Add<SoundManager>(gameObject);
		soundManager.music = Add<AudioSource>(gameObject);
		return soundManager;
	}

	// Unit quads in a row on the UI plane, two units apart; the first, music and sound buttons switch
	// between two looks.
	public virtual UI_Button[] Buttons (params string[] names) {
		UI_Button[] buttons = new UI_Button[names.Length];
		for(int i = 0; i < names.Length; i++) {
			string texture = names[i].ToLower();
			buttons[i] = Add<UI_Button>(Quad(names[i], i * 2, 0, texture).gameObject);
			if(i == 0 || i == 3 || i == 4)
				buttons[i].pressedStateTexture = new Texture { name = texture + "_pressed" };
		}
		return buttons;
	}

	public virtual MeshRenderer Quad (string name, float x, float y, string texture) {
		MeshRenderer renderer = Add<MeshRenderer>(Create(name, x, y));
		renderer.material.mainTexture = new Texture { name = texture };
		return renderer;
	}

	public virtual TextMesh Text (string name, float x, float y, string text) {
		GameObject gameObject = Create(name, x, y);
		// Text objects get a MeshRenderer too, so they can be hidden and Print shows them as shown
		// or hidden.
		Add<MeshRenderer>(gameObject);
		TextMesh textMesh = Add<TextMesh>(gameObject);
		textMesh.text = text;
		return textMesh;
	}

	public virtual GameObject Create (string name, float x, float y) {
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, 0);
		objects.Add(gameObject);
		return gameObject;
	}

	public virtual T Add<T> (GameObject gameObject) where T : Component, new() {
		// Only components added through here are in behaviours; a script added to the object
		// directly is never run by Frame.
		T component = gameObject.AddComponent<T>();
		if(component is MonoBehaviour behaviour)
			behaviours.Add(behaviour);
		return component;
	}

	public virtual void Print (TextWriter output) {
		// Each object line then reads as name, place x,y,z, active or inactive, shown, hidden or -
		// for no renderer, the texture name or -, and the quoted text or -.
		output.WriteLine(FormattableString.Invariant($"level {Application.loadedLevel} timeScale {Time.timeScale}"));
		foreach(GameObject gameObject in objects) {
			MeshRenderer renderer = (MeshRenderer)gameObject.GetComponent(typeof(MeshRenderer));
			TextMesh textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
			Vector3 place = gameObject.transform.position;
			output.WriteLine(FormattableString.Invariant($"  {gameObject.name} at {place.x},{place.y},{place.z} {(gameObject.activeSelf ? "active" : "inactive")} {(renderer == null ? "-" : renderer.enabled ? "shown" : "hidden")} {renderer?.material.mainTexture?.name ?? "-"} {(textMesh == null ? "-" : "\"" + textMesh.text + "\"")}"));
		}
	}
}
