// The start: plays Unity's part for the game. It builds what each scene holds, as the editor would
// from the scene files, runs the frames and takes one typed button press a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three static fields describe the current scene and are always set together by Scene. Type,
/// Find and Screen read them, and each Load replaces them after Engine.Clear has dropped the old
/// scene's behaviours.
/// </summary>
public static class Host
{
	public static string sceneName;
	public static MonoBehaviour script;
	public static GameObject[] objects;

	/// <summary>
	/// A static constructor runs once per process, so Begin, which each test calls for a fresh
	/// game, never adds the ItemBought handler a second time.
	/// </summary>
	static Host ()
	{
		SoomlaCore.Initialize ();
	}

	public static void Main ()
	{
		Begin ();
		Console.Write (Screen ());
		string line;
		// The loop stops at Application.Quit or at the end of input. The screen is printed again
		// after every line, even one that names no button.
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			Type (line);
			Console.Write (Screen ());
		}
	}

	/// <summary>
	/// A new ConsoliAds instance starts with no banner and no ads recorded. PlayerPrefs is left as
	/// it is, so saved progress carries over unless the caller clears it.
	/// </summary>
	public static void Begin ()
	{
		ConsoliAds.Instance = new ConsoliAds {
			moreFunURL = "https://example.com/more-games",
			rateUsURL = "https://example.com/rate-us",
			supportEmail = "support@example.com"
		};
		Application.quit = false;
		Load (0);
	}

	/// <summary>
	/// "NAME [ARG]" presses the button for the script's public method NAME, ARG being a number or an
	/// object of the scene; "wait S" lets S seconds of frames pass; "escape" holds the back key a frame.
	/// </summary>
	public static void Type (string line)
	{
		// The line is split into at most two words, so an argument may hold spaces, as the object
		// name "Level 3" does.
		string[] words = line.Split (new[] { ' ' }, 2);
		if (words [0] == "wait") {
			// Seconds become frames at 60 a second, rounded: "wait 1.5" runs 90 frames, and "wait
			// 0.001" rounds to none.
			for (int frame = (int)Math.Round (double.Parse (words [1], CultureInfo.InvariantCulture) * 60); frame > 0; frame--)
				Frame ();
			return;
		}
		if (words [0] == "escape") {
			// The key is held for a single frame, so GetKey is true in exactly one round of Update
			// calls.
			Input.held.Add (KeyCode.Escape);
			Frame ();
			Input.held.Clear ();
			return;
		}
		// Only public instance methods the script's own class declares count as buttons, so
		// inherited members such as StartCoroutine cannot be pressed.
		MethodInfo button = script == null ? null : script.GetType ().GetMethod (words [0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
		if (button == null) {
			Console.WriteLine ("There is no button " + words [0] + " in this scene.");
			return;
		}
		int number;
		// A whole number is passed as an int, and any other argument as the scene object of that
		// name, or null when none has it. With no argument the method gets no parameters: "Level
		// 3" passes that GameObject, and "2" passes 2.
		object[] args = words.Length < 2 ? null : new[] { int.TryParse (words [1], out number) ? number : (object)Find (objects, words [1]) };
		button.Invoke (script, args);
		// The frame after a press lets Update, waiting coroutines and any LoadLevel the button
		// asked for take effect before the screen is printed.
		Frame ();
	}

	/// <summary>
	/// One frame, then the scene that LoadLevel or a finished LoadLevelAsync asked for replaces this one.
	/// </summary>
	public static void Frame ()
	{
		Engine.Frame ();
		// Load ends with its own Frame, so a scene that asks for another load during that frame is
		// loaded in turn within the same call.
		if (Application.levelAsked >= 0)
			Load (Application.levelAsked);
	}

	public static void Load (int index)
	{
		// The request is cleared first, or the Frame at the end of Load would load the same scene
		// again.
		Application.levelAsked = -1;
		// Clearing must come before building, because constructing the scene's script adds it to
		// Engine.behaviours and a later Clear would drop it.
		Engine.Clear ();
		switch (index) {
		case 0:
			// The bar starts empty, where an Image otherwise starts full at 1.
			SplashScript splash = new SplashScript { filedbar = new Image ("filedbar") { fillAmount = 0 } };
			Scene ("splash", splash, splash.filedbar);
			break;
		case 1:
			MainMenu menu = new MainMenu { Life = new Text ("Life"), RateUs = Hidden (new GameObject ("RateUs")), ExitDialog = Hidden (new GameObject ("ExitDialog")) };
			Scene ("main menu", menu, menu.Life, menu.RateUs, menu.ExitDialog);
			break;
		case 2:
			// The same Image is the script's FillBar and the child of Load_Screen, so fills set by
			// the script show under the load screen once it is shown.
			Image fillBar = new Image ("FillBar");
			LevelSelect select = new LevelSelect {
				Locked = true, FillBar = fillBar, LockedStates = new GameObject [10],
				PreBtn = new GameObject ("PreBtn"), PlayBtn = new GameObject ("PlayBtn"), NextBtn = new GameObject ("NextBtn"),
				Load_Screen = Hidden (new GameObject ("Load_Screen", fillBar)), NotEnoughDilog = Hidden (new GameObject ("NotEnoughDilog"))
			};
			// Each of the ten buttons holds its own "Locked" child, and only level 1 starts shown;
			// for i = 3 the button is "Level 4" holding LockedStates[3].
			for (int i = 0; i < 10; i++) {
				select.LockedStates [i] = new GameObject ("Locked");
				select.LevelButtons.Add (new GameObject ("Level " + (i + 1), select.LockedStates [i]));
				select.LevelButtons [i].SetActive (i == 0);
			}
			Scene ("level select", select, select.LevelButtons.Concat (new[] { select.PreBtn, select.PlayBtn, select.NextBtn, select.Load_Screen, select.NotEnoughDilog }).ToArray ());
			break;
		case 3:
			// With no script, every button name is reported missing, while wait and escape still
			// run frames; the text reads, for example, "Level 3".
			Scene ("level", null, new Text ("Level") { text = "Level " + GameManager.Instance.CurrentLevel });
			break;
		case 4:
			Store ();
			break;
		}
		// This frame gives the new script its Start before the screen is printed.
		Frame ();
	}

	/// <summary>
	/// The two arrays are parallel, entry i of one belonging to entry i of the other, 17 each, to
	/// match inAppItems and the loop below.
	/// </summary>
	static string[] itemNames = { "AutoMag II", "AutoMag III", "StG 44", "Bren Light", "Remington 870", "Trevor", "StreetFigter", "Boss",
		"BuksPack1", "BuksPack2", "BuksPack3", "BuksPack4", "BuksPack5", "Drink", "AutoRelode", "AutoAim", "AutoHeadShoot" };
	static int[] itemPrices = { 100, 200, 300, 400, 500, 300, 400, 500, 0, 0, 0, 0, 0, 20, 30, 40, 50 };

	/// <summary>
	/// The store: its tabs, and a panel an item with a buy button; a gun's panel holds its bullet pack.
	/// </summary>
	static void Store ()
	{
		StoreManager store = new StoreManager {
			TotalCurrency = new Text ("TotalCurrency"),
			guns = Entries ("Gun", 5), shield = Entries ("Shield", 3), bucks = Entries ("Bucks", 5), Upgrads = Entries ("Upgrade", 4),
			purchaseSucessDilog = Hidden (new GameObject ("purchaseSucessDilog")), NotEnoughDilog = Hidden (new GameObject ("NotEnoughDilog")),
			inAppItems = new StoreItemBO [17], Bullets = new WeaponItemBO [5]
		};
		// Only the guns bar starts shown; the other three tab bars are hidden.
		store.gunsIconBar = new GameObject ("GunsIconBar", store.guns);
		store.shieldIconBar = Hidden (new GameObject ("ShieldIconBar", store.shield));
		store.bucksIconBar = Hidden (new GameObject ("BucksIconBar", store.bucks));
		store.upgradsIconBar = Hidden (new GameObject ("UpgradsIconBar", store.Upgrads));
		List<GameObject> roots = new List<GameObject> { store.TotalCurrency, store.gunsIconBar, store.shieldIconBar, store.bucksIconBar, store.upgradsIconBar };
		for (int i = 0; i < 17; i++) {
			// The key drops spaces, so "AutoMag II" becomes "AutoMagII"; a gun's bullet pack uses
			// the same key.
			string key = itemNames [i].Replace (" ", "");
			List<GameObject> panel = new List<GameObject> { new GameObject ("Button") };
			// The first five items are guns, each with a WeaponItemBO whose three texts sit under
			// a child named after its number, so i = 0 gives "Pistol1Bullets".
			if (i < 5) {
				store.Bullets [i] = new WeaponItemBO {
					preferenceKey = key, MaxLimit = 100, MaxPackLimit = 20, perUnitPrice = 2,
					PriceText = new Text ("PriceText"), MaxLimitText = new Text ("MaxLimitText"), PurchaseLimitText = new Text ("PurchaseLimitText")
				};
				panel.Add (new GameObject ("Pistol" + (i + 1) + "Bullets", store.Bullets [i].PriceText, store.Bullets [i].MaxLimitText, store.Bullets [i].PurchaseLimitText));
			}
			// Type follows the index: 0–4 give 0, 5–7 give 1, 8–12 give 2, 13–16 give 3, and items
			// from 8 on are consumable; i = 9, "BuksPack2", is type 2, consumable, price 0.
			store.inAppItems [i] = new StoreItemBO {
				itemName = itemNames [i], itemPrice = itemPrices [i], preferenceKey = key, consumable = i >= 8,
				itemType = (StoreItemBO.ItemType)(i < 5 ? 0 : i < 8 ? 1 : i < 13 ? 2 : 3),
				itemImage = new Image (itemNames [i], panel.ToArray ())
			};
			// Only the first item's panel starts shown.
			store.inAppItems [i].itemImage.SetActive (i == 0);
			roots.Add (store.inAppItems [i].itemImage);
		}
		roots.Add (store.purchaseSucessDilog);
		roots.Add (store.NotEnoughDilog);
		Scene ("store", store, roots.ToArray ());
	}

	static GameObject[] Entries (string name, int count)
	{
		// Entries are numbered from 1, so Entries("Gun", 5) gives "Gun 1" to "Gun 5" with only
		// "Gun 1" shown.
		GameObject[] entries = Enumerable.Range (1, count).Select (i => new GameObject (name + " " + i)).ToArray ();
		foreach (GameObject entry in entries.Skip (1))
			entry.SetActive (false);
		return entries;
	}

	static void Scene (string name, MonoBehaviour sceneScript, params GameObject[] sceneObjects)
	{
		sceneName = name;
		script = sceneScript;
		objects = sceneObjects;
	}

	/// <summary>
	/// Returning the same type lets an Image or Text be hidden and assigned to its field without a
	/// cast.
	/// </summary>
	static T Hidden<T> (T gameObject) where T : GameObject
	{
		gameObject.SetActive (false);
		return gameObject;
	}

	/// <summary>
	/// The object of that name, shown or not, anywhere in the scene.
	/// </summary>
	public static GameObject Find (IEnumerable<GameObject> among, string name)
	{
		foreach (GameObject gameObject in among) {
			// The search is depth-first in scene order and ignores activeSelf, so the first match
			// wins. In the store, "Button" always finds the first item's button, even while it is
			// hidden.
			GameObject found = gameObject.name == name ? gameObject : Find (gameObject.transform.children, name);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>
	/// What the screen shows: the scene, the banner, and each shown object with its text or fill.
	/// </summary>
	public static string Screen ()
	{
		// The banner note comes from ConsoliAds.Instance, which Begin must have set before the
		// first call.
		StringBuilder screen = new StringBuilder ("== " + sceneName + (ConsoliAds.Instance.bannerShown ? ", banner shown" : "") + "\n");
		Show (screen, objects, "  ");
		return screen.ToString ();
	}

	static void Show (StringBuilder screen, IEnumerable<GameObject> shown, string indent)
	{
		// A hidden object also hides its whole subtree, since its children are never visited, and
		// each level down indents two more spaces.
		foreach (GameObject gameObject in shown.Where (o => o.activeSelf)) {
			Text text = gameObject as Text;
			Image image = gameObject as Image;
			// A Text shows its text and an Image its fill, so the splash prints "filedbar: 0" at
			// first.
			screen.Append (indent + gameObject.name + (text != null ? ": " + text.text : image != null ? ": " + image.fillAmount : "") + "\n");
			Show (screen, gameObject.transform.children, indent + "  ");
		}
	}
}
