// Does the Unity engine's part for the menu scene: builds its placeholder prefabs, creates
// spawnMenu, calls Start, then one Update per click read from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MenuScene
{
	/// <summary>
	/// A line is printed after each valid click, and prefs go to disk only once input ends.
	/// </summary>
	public static void Main()
	{
		PlayerPrefs.Load("PlayerPrefs.txt");
		spawnMenu menu = Build();
		menu.Start();
		foreach (Transform node in Objects())
		{
			Console.WriteLine(node.name + " " + node.position);
		}
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Anything but exactly two numbers is skipped silently; "10 20" clicks pixel (10, 20).
			string[] pixels = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x;
			float y;
			if (pixels.Length == 2 && float.TryParse(pixels[0], out x) && float.TryParse(pixels[1], out y))
			{
				Click(menu, x, y);
				Console.WriteLine("volume " + AudioListener.volume + ", sound button " + SoundSprite(menu));
			}
		}
		// Closing the process before input ends loses every setting changed during the run.
		PlayerPrefs.Save();
	}

	public static spawnMenu Build()
	{
		// With size 5 at 800×480 the view is 10 units high and about 16.67 wide, so pixel (400,
		// 240) casts its ray from (0, 0, -10) along +z.
		Camera.main = new Camera { position = new Vector3(0f, 0f, -10f), orthographicSize = 5f, pixelWidth = 800, pixelHeight = 480 };
		// Clearing lets Build run again without earlier instances staying in the scene that
		// raycasts search.
		UnityEngine.Object.scene.Clear();
		spawnMenu menu = new spawnMenu();
		menu.menuButtons = new Transform("menuButtons");
		// Each button's tag is its own name; local y 1.5, 0.5, -0.5 and -1.5 place them one unit
		// apart.
		string[] buttons = { "Play", "Shop", "mypets", "Exit" };
		for (int i = 0; i < buttons.Length; i++)
		{
			Transform button = Prefab(buttons[i], buttons[i], 3f, 0.8f);
			button.localPosition = new Vector3(0f, 1.5f - i);
			button.SetParent(menu.menuButtons);
		}
		// The soundIcon child carries the SpriteRenderer that SoundSprite reads.
		menu.soundButton = Prefab("soundButton", "mute", 1f, 1f);
		Transform icon = new Transform("soundIcon");
		icon.AddComponent<SpriteRenderer>();
		icon.SetParent(menu.soundButton);
		menu.perlShopButton = Prefab("perlShopButton", "perlShop", 1.5f, 1f);
		// The logo has a collider, so a click on it is still hit by a raycast.
		menu.thelogo = Prefab("thelogo", "Untagged", 6f, 2f);
		// These have no collider, so raycasts never hit them.
		menu.prefabBG = new Transform("background");
		menu.prefabKiste = new Transform("chest");
		menu.PearlButtonInfo = new Transform("PearlButtonInfo");
		menu.PearlButtonInfo2 = new Transform("PearlButtonInfo2");
		menu.notMuted = new Sprite { name = "notMuted" };
		menu.muted = new Sprite { name = "muted" };
		menu.buttonsSound = new AudioClip { name = "buttonsSound" };
		return menu;
	}

	public static void Click(spawnMenu menu, float x, float y)
	{
		Input.mousePosition = new Vector3(x, y);
		// Button 0 counts as pressed for this one Update only; resetting to -1 keeps later Updates
		// from seeing the click.
		Input.buttonDownThisFrame = 0;
		menu.Update();
		Input.buttonDownThisFrame = -1;
	}

	public static IEnumerable<Transform> Objects()
	{
		// Only instantiated copies are in the scene, so prefabs built above are not listed; each
		// root comes before its children, depth first.
		return UnityEngine.Object.scene.SelectMany(root => root.GetComponentsInChildren(typeof(Transform))).Cast<Transform>();
	}

	public static string SoundSprite(spawnMenu menu)
	{
		// Takes the first SpriteRenderer under InstancesoundButton, which must be set before this
		// is called.
		return ((SpriteRenderer)menu.InstancesoundButton.GetComponentInChildren(typeof(SpriteRenderer))).sprite.name;
	}

	private static Transform Prefab(string name, string tag, float width, float height)
	{
		Transform prefab = new Transform(name);
		prefab.tag = tag;
		// The box spans width by height around the object's position when a ray is tested against
		// it.
		prefab.AddComponent<BoxCollider>().size = new Vector3(width, height, 1f);
		return prefab;
	}
}
