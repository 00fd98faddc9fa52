// The start: it builds each level as Unity loads its scene, clicks the objects named in args and prints what shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Runs the game to the main menu, then acts on each word in turn. A word "name=value" sets
	/// that object's Slider; any other word clicks the active object with that name. The screen is
	/// printed after each step.
	/// </summary>
	public static void Main(string[] args) {
		Start();
		Show();
		foreach (string word in args)
		{
			Console.WriteLine("> " + word);
			string[] parts = word.Split('=');
			GameObject target = GameObject.Find(parts[0]);
			if (parts.Length > 1)
				target.GetComponent<Slider>().value = float.Parse(parts[1]);
			else
				Click(target);
			// One second of frames, stopping early once quit is set, so a level loaded by the
			// click is what Show prints next.
			Engine.Run(1);
			Show();
			// A click that quits ends the run, so any later words are never used.
			if (Engine.quit)
				return;
		}
	}

	/// <summary>
	/// Registers the levels and clears quit before loading, so it can be called again, as the tests
	/// do. Six seconds cover the splash's 2 s delay and the logo's roughly 3.5 s, so the run ends
	/// on the main menu.
	/// </summary>
	public static void Start() {
		Levels();
		Engine.quit = false;
		Application.LoadLevel("splash");
		Engine.Run(6);
	}

	public static void Click(GameObject target) {
		// The camera maps screen to world unchanged and the raycast matches exact positions, so
		// this hits the target's collider. Each flag is cleared after its frame, so down and up
		// each last exactly one frame.
		Input.mousePosition = target.transform.position;
		Input.mouseDown = true;
		Engine.Frame();
		Input.mouseDown = false;
		Input.mouseUp = true;
		Engine.Frame();
		Input.mouseUp = false;
	}

	static void Show() {
		Console.WriteLine(Engine.quit ? "quit" : "level: " + Application.loadedLevelName);
		foreach (GameObject shown in Engine.objects.Where(o => o.activeSelf))
		{
			// Shows a sprite's name, or else a slider's value. An object with neither is printed
			// only if its sound is playing.
			string what = shown.GetComponent<SpriteRenderer>()?.sprite?.name ?? shown.GetComponent<Slider>()?.value.ToString();
			AudioSource sound = shown.GetComponent<AudioSource>();
			if (what != null)
				Console.WriteLine("  " + shown.name + ": " + what);
			if (sound != null && sound.isPlaying)
				Console.WriteLine("  sound: " + sound.clip.name + " at volume " + sound.volume);
		}
	}

	/// <summary>
	/// The level table ignores case, so a load of "Main" finds "main" and is printed as "Main".
	/// </summary>
	static void Levels() {
		Engine.levels["splash"] = () => {
			Splashscreen splash = new GameObject("splash").AddComponent<Splashscreen>();
			splash.delayTime = 2;
			splash.nextLevel = "logo";
		};
		Engine.levels["logo"] = () => {
			splashscript logo = new GameObject("logo").AddComponent<splashscript>();
			logo.inn = new GameObject("inn");
			logo.outt = new GameObject("outt");
			logo.outt.SetActive(false);
		};
		Engine.levels["main"] = () => Buttons(null, "play", "setting", "exit");
		Engine.levels["karakter"] = () => Buttons("main", "laki", "perempuan", "back");
		Engine.levels["content 1"] = () => Buttons(null, "doa 1", "doa 2", "doa 3", "doa 4", "doa 5", "doa 6", "right", "home");
		Engine.levels["content 2"] = () => Buttons(null, "doa 7", "doa 8", "doa 9", "doa 10", "left", "home");
		// Each iteration captures its own n, so doa 1 to 6 go back to content 1 and doa 7 to 10 go
		// back to content 2.
		foreach (int n in Enumerable.Range(1, 10))
			Engine.levels["doa " + n] = () => Prayer(n <= 6 ? "content 1" : "content 2");
		Engine.levels["Setting"] = () => {
			GameObject slider = new GameObject("volume");
			slider.AddComponent<Slider>();
			slider.AddComponent<VolumeSetting>().volumeSlider = slider;
			Buttons(null, "home");
		};
	}

	static void Prayer(string back) {
		DetailDoa detail = new GameObject("DetailDoa").AddComponent<DetailDoa>();
		detail.gameObject.AddComponent<AudioSource>();
		detail.buttonClick = Sound("click", 1);
		detail.spriteButtonDoa = Art("button doa");
		detail.spriteButtonTerjemahan = Art("button terjemahan");
		detail.doaManager = DetailDoa.pilihanDoa.Select(doa => new DetailDoa.DoaManager {
			title = Art("title " + doa), illustrasi = Art("cowok " + doa), illustrasiCewek = Art("cewek " + doa),
			doaArab = Art("arab " + doa), doaTerjemahan = Art("terjemahan " + doa), soundNarasi = Sound("narasi " + doa, 1.5f),
			soundDoa = Sound("doa " + doa, 3), soundTerjemah = Sound("terjemah " + doa, 3) }).ToArray();
		foreach (string name in new[] { "title", "doa", "illustrasi" })
			new GameObject(name).AddComponent<SpriteRenderer>();
		Button("mode-button").AddComponent<SpriteRenderer>().sprite = detail.spriteButtonTerjemahan;
		Button("sound");
		Buttons(back, "back", "home");
	}

	static Sprite Art(string name) => new Sprite { name = name };
	static AudioClip Sound(string name, float length) => new AudioClip { name = name, length = length };

	static GameObject Button(string name) {
		GameObject button = new GameObject(name);
		// Objects are cleared on each level load, so x is the object's index in its level. In
		// main, play, setting and exit sit at 0, 1 and 2, which lets Click tell them apart.
		button.transform.position.x = Engine.objects.Count;
		button.AddComponent<Collider2D>();
		return button;
	}

	static void Buttons(string back, params string[] names) {
		foreach (string name in names)
			Button(name).AddComponent<navigasifromchar>().backSceneName = back;
	}
}
