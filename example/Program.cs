// The Unity player's part for the fish game: it makes the scene's root objects, runs frames, passes
// typed input on and prints what the screen shows. All of the game's behaviour stays in src/.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Builds the scene once, then runs one command a line from standard input until the input
	/// ends. A command that throws is logged, and the next line is still read.
	/// </summary>
	static void Main(string[] args)
	{
		string data = "data", ads = new Uri(Path.Combine(AppContext.BaseDirectory, "ad") + "/").AbsoluteUri;
		int seed = 1;
		// Options come in name and value pairs. An unknown name is skipped along with its value,
		// and a trailing name without a value is ignored.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--data") data = args[i + 1];
			else if (args[i] == "--ads") ads = args[i + 1];
			else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
		}
		// This must come before the components below, since AddComponent on an active object runs
		// Awake and OnEnable at once.
		Application.persistentDataPath = Directory.CreateDirectory(data).FullName;
		UnityEngine.Random.InitState(seed);

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		new GameObject("Audio").AddComponent<AudioSource>();
		global::Main main = new GameObject("Man").AddComponent<global::Main>();
		GameObject panel = new GameObject("AdPanel");
		panel.AddComponent<RectTransform>();
		AdWWW ad = panel.AddComponent<AdWWW>();
		// These fields are filled after AddComponent, so the ad component's Awake and OnEnable see
		// them unset. Start runs in the first frame and sees them set.
		ad.img = button(panel, "img");
		ad.close = button(panel, "close");
		ad.main = main;
		ad.adUrl = ads;

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Trim().Split(' ', 2);
			try
			{
				command(word);
			}
			catch (Exception e)
			{
				Debug.LogError(e);
			}
		}
	}

	static void command(string[] word)
	{
		switch (word[0])
		{
			case "frames":
				frames(int.Parse(word[1]));
				break;
			case "tap":
				// Press and release need separate frames because the down and up input flags are
				// cleared at the end of each frame.
				Input.PressMouse();
				frames(1);
				Input.ReleaseMouse();
				frames(1);
				break;
			case "click":
				// Only objects active in the hierarchy are searched, so a button under a hidden
				// panel is not found. onClick is invoked directly, without any mouse input.
				Button b = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(x => x.name == word[1]);
				if (b == null)
					Console.WriteLine("no active button " + word[1]);
				else
					b.onClick.Invoke();
				frames(1);
				break;
			case "drag":
				// The drag starts at (400, 300) and moves x in ten equal steps, one frame each:
				// drag 200 adds 20 a frame and ends at x = 600.
				Input.mousePosition = new Vector3(400, 300, 0);
				Input.PressMouse();
				frames(1);
				for (int i = 0; i < 10; i++)
				{
					Input.mousePosition.x += float.Parse(word[1]) / 10;
					frames(1);
				}
				Input.ReleaseMouse();
				frames(1);
				break;
			case "show":
				show();
				break;
		}
	}

	static Button button(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.AddComponent<Image>();
		return g.AddComponent<Button>();
	}

	static void frames(int count)
	{
		for (int i = 0; i < count; i++)
			EngineLoop.RunFrame();
	}

	// the active UI (objects under a RectTransform root) with texts and sprites, the fish and the camera
	static void show()
	{
		Console.WriteLine("screen");
		foreach (RectTransform root in UnityEngine.Object.FindObjectsOfType<RectTransform>().Where(t => t.parent == null))
			show(root, "");
		GameObject fish = GameObject.FindGameObjectWithTag("Player");
		if (fish != null)
			Console.WriteLine("fish " + fish.transform.position + " " + fish.GetComponent<SpriteRenderer>().sprite?.name);
		Console.WriteLine("camera " + Camera.main.transform.position);
	}

	static void show(Transform t, string indent)
	{
		string line = indent + t.name;
		if (t.GetComponent<Button>() != null)
			line += " [button]";
		if (t.GetComponent<Text>() != null)
			line += " \"" + t.GetComponent<Text>().text + "\"";
		Sprite sprite = t.GetComponent<Image>()?.sprite;
		if (sprite != null)
			line += " sprite" + (string.IsNullOrEmpty(sprite.name) ? "" : "=" + sprite.name) + " " + sprite.rect.width + "x" + sprite.rect.height;
		if (t.parent is RectTransform && t is RectTransform rect)
			line += " at " + rect.anchoredPosition;
		if (t.localScale.x != 1)
			line += " scale " + (Vector2)t.localScale;
		Console.WriteLine(line);
		// Only children that are active themselves are printed, two spaces deeper at each level,
		// so an inactive child hides its whole subtree.
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf)
				show(t.GetChild(i), indent + "  ");
	}
}
