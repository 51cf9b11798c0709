// The start: does the engine's part for this game and no more. It says which behaviours each scene
// holds, loads MainMenu on an 800x480 screen, runs frames as it reads typed commands and prints the screen.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	static readonly Touch[] noTouch = new Touch[0];
	static readonly KeyCode[] noKey = new KeyCode[0];

	public static void Main()
	{
		PlayerPrefs.file = "PlayerPrefs.txt";
		Start();
		Play(Console.In);
		PlayerPrefs.Save();
	}

	public static void Start()
	{
		Engine.scenes["MainMenu"] = () => new MonoBehaviour[] { new MainMenu() };
		for (int level = 1; level <= 15; level++)
			Engine.scenes[level + "lvl"] = Level;
		Engine.scenes["NewLevel"] = () => new MonoBehaviour[] { new NewLevel() };
		Engine.scenes["Death"] = () => new MonoBehaviour[] { new Dying() };
		Screen.width = 800;
		Screen.height = 480;
		Engine.quit = false;
		Engine.Load("MainMenu");
		Console.WriteLine("scene MainMenu");
	}

	// ZombieMovement first, so that the zombies, which start at the origin, are sent ahead before the player's contact check.
	static MonoBehaviour[] Level()
	{
		for (int i = 1; i <= 3; i++) GameObject.Find("scenery" + i).tag = "simple_movement";
		for (int i = 1; i <= 2; i++) GameObject.Find("rain" + i).tag = "rains";
		return new MonoBehaviour[] { new ZombieMovement(), new PlayerMovement(), new Shooting(), new Interface(), new Movement() };
	}

	// Commands, one a line: wait N | touch X Y [N] | key NAME [N] | tilt X [N] | show | quit
	public static void Play(TextReader input)
	{
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			int count = 1, x, y;
			float tilt;
			KeyCode key;
			if (words.Length == 0) continue;
			if (words[0] == "quit" && words.Length == 1) return;
			if (words[0] == "show" && words.Length == 1) Show();
			else if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out count))
				Frames(count, noTouch, noKey, 0);
			else if (words[0] == "touch" && Count(words, 3, ref count) && int.TryParse(words[1], out x) && int.TryParse(words[2], out y))
				Frames(count, new[] { new Touch { position = new Vector2(x, Screen.height - y) } }, noKey, 0);
			else if (words[0] == "key" && Count(words, 2, ref count) && Enum.TryParse(words[1], true, out key) && key.ToString().Equals(words[1], StringComparison.OrdinalIgnoreCase))
				Frames(count, noTouch, new[] { key }, 0);
			else if (words[0] == "tilt" && Count(words, 2, ref count) && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out tilt))
				Frames(count, noTouch, noKey, tilt);
			else Console.WriteLine("can't read: " + line);
		}
	}

	static bool Count(string[] words, int at, ref int count)
	{
		return words.Length == at || words.Length == at + 1 && int.TryParse(words[at], out count);
	}

	static void Frames(int count, Touch[] touches, KeyCode[] keys, float tilt)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			string scene = Engine.scene;
			Input.Feed(touches, keys, new Vector3(tilt, 0, 0), i == 0);
			Engine.Frame();
			if (Engine.scene != scene) Console.WriteLine("scene " + Engine.scene);
		}
		if (Engine.quit) Console.WriteLine("the game quits");
	}

	// The screen: its texts and pictures, then where the moving things stand and what sounds and lights are on.
	static void Show()
	{
		Console.WriteLine("scene " + Engine.scene);
		string sounds = "", lights = "";
		foreach (GameObject o in Engine.objects)
		{
			GUIText text = o.GetComponent<GUIText>();
			GUITexture texture = o.GetComponent<GUITexture>();
			Animation animation = o.GetComponent<Animation>();
			if (text != null && text.enabled) Console.WriteLine(o.name + ": " + text.text);
			if (texture != null && texture.enabled) Console.WriteLine(o.name + " [" + texture.texture.name + "]");
			if (o.name == "HealthLine") Console.WriteLine("HealthLine length " + o.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture));
			if (animation != null || o.tag != null) Console.WriteLine(o.name + " at " + o.transform.position + " " + (animation == null ? o.tag : animation.played));
			if (o.GetComponent<AudioSource>() != null && o.audio.isPlaying) sounds += " " + o.name;
			if (o.GetComponent<Light>() != null && o.light.enabled) lights += " " + o.name;
		}
		Console.WriteLine("sounds played:" + sounds);
		Console.WriteLine("lights on:" + lights);
	}
}
