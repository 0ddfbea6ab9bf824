// The example: a console program that plays Unity's part for the scripts in src/ on the stand-in in
// stubs/Unity. It builds the scenes in code, as the scene files would, runs the frames and passes on
// the player's commands, one a line from standard input (README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Points at the loopback leaderboard server's default port and its /lb/ prefix. Game copies it
	/// into Highscores.webURL each time a game level is built, so a change takes effect at the next
	/// level load.
	/// </summary>
	public static string LeaderboardURL = "http://127.0.0.1:8710/lb/";
	/// <summary>
	/// Skin suffixes. Start registers a texture named by each multiplier 1..10 followed by each
	/// suffix (for example "3c"), and Game gives Option i the value Skins[i]. Ball looks its map
	/// texture up as Multiplier plus the selected option, so these names must match.
	/// </summary>
	public static readonly string[] Skins = { "a", "b", "c", "d", "e", "f" };
	/// <summary>
	/// The text each label had after the previous command. A label not in it counts as "", so a new
	/// label with empty text is not printed.
	/// </summary>
	static Dictionary<Text, string> shown = new Dictionary<Text, string>();

	public static void Main()
	{
		Start();
		// Reads commands until standard input ends; each line is handled before the next is read.
		for (string line; (line = Console.ReadLine()) != null;) Command(line);
	}

	/// <summary>
	/// The level is an index into Engine.levels: 0 is the title, and 1 and 2 both build the game.
	/// Clearing the list first lets Start run again without stacking up levels.
	/// </summary>
	public static void Start(int level = 0)
	{
		Engine.levels.Clear();
		Engine.levels.AddRange(new Action[] { Title, Game, Game });
		var diamond = Prefab("diamond");
		// Ball.OnTriggerEnter counts a pickup only for a collider tagged Respawn.
		diamond.tag = "Respawn";
		diamond.AddComponent<Diamond>();
		// Spawner instantiates this prefab by the name "ball1", and each clone gets shallow copies
		// of its Ball and Rigidbody.
		Prefab("ball1").AddComponent<Ball>().gameObject.AddComponent<Rigidbody>();
		// 10 multipliers times 6 skins registers 60 textures.
		for (int multiplier = 1; multiplier <= 10; multiplier++)
			foreach (var skin in Skins) Resources.Add(multiplier + skin, Texture(multiplier + skin));
		// LoadLevel kills every object still in the scene. The prefabs survive because
		// Resources.Add already took them out of it.
		Engine.LoadLevel(level);
		// Cleared after loading, so the first command prints every label that has text.
		shown.Clear();
	}

	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects, which lets show report them; the
	/// first object with the name wins.
	/// </summary>
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);

	public static void Command(string line)
	{
		// At most three words, and the third keeps its spaces: "type NameField Ann Lee" sets the
		// text "Ann Lee".
		var word = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		var target = word.Length > 1 ? Find(word[1]) : null;
		// Every command but wait needs an existing object as its second word.
		if (target == null && word[0] != "wait")
		{
			Console.WriteLine("no such object: " + line);
			return;
		}
		// An inactive object accepts only show.
		if (target != null && !target.activeSelf && word[0] != "show")
		{
			Console.WriteLine(word[1] + " is inactive: " + line);
			return;
		}
		switch (word[0])
		{
			case "click":
				// One frame runs with the mouse down between the two messages, so scripts reading
				// Input.GetMouseButtonDown(0) see the click in their Update.
				target.SendMessage("OnMouseDown");
				Engine.Frame(true);
				target.SendMessage("OnMouseUp");
				break;
			case "drag":
				// The third word must be a whole number of frames. The object is looked up again
				// after each frame, so the drag stops, and no OnMouseUp is sent, once the object
				// has left the scene.
				for (int i = int.Parse(word[2]); i > 0 && target != null; i--, target = Find(word[1]))
				{
					target.SendMessage("OnMouseDrag");
					Engine.Frame();
				}
				target?.SendMessage("OnMouseUp");
				break;
			case "hit":
				// The third word names the other object; if no such object exists, a null collider
				// is passed.
				target.SendMessage("OnTriggerEnter", Find(word[2])?.GetComponent<Collider>());
				Engine.Frame();
				break;
			case "touch":
				target.SendMessage("OnCollisionStay");
				Engine.Frame();
				break;
			case "type":
				// Sets the field directly without running a frame; a missing third word gives "".
				target.GetComponent<InputField>().text = word.Length > 2 ? word[2] : "";
				break;
			case "press":
				// Type.GetMethod without binding flags finds only public methods. The method is
				// called with no arguments on every script that has it, and no frame runs: "press
				// BuySkin Cursed" calls ShopItem.Cursed.
				foreach (var script in target.GetComponents<MonoBehaviour>()) script.GetType().GetMethod(word[2])?.Invoke(script, null);
				break;
			case "wait":
				for (int i = int.Parse(word[1]); i > 0; i--) Engine.Frame();
				break;
			case "show":
				Console.WriteLine(Show(target));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		// After any command that got past the checks above, this prints each label whose text
		// changed. Labels of objects that have left the scene drop out of the record.
		var now = new Dictionary<Text, string>();
		foreach (var text in Engine.objects.Select(g => g.GetComponent<Text>()).Where(t => t != null))
		{
			if (text.text != (shown.TryGetValue(text, out var before) ? before : "")) Console.WriteLine(text.gameObject.name + ": " + text.text);
			now[text] = text.text;
		}
		shown = now;
	}

	static string Show(GameObject g)
	{
		var line = g.name + ": " + (g.activeSelf ? "active" : "inactive") + " at " + g.transform.position;
		// Relies on Make giving every object a Renderer; clones copy it from their prefab.
		var material = g.renderer.material;
		line += " colour " + material.color + " texture " + (material.mainTexture ? material.mainTexture.name : "none");
		var text = g.GetComponent<Text>();
		if (text != null) line += " text \"" + text.text + "\"";
		var audio = g.GetComponent<AudioSource>();
		if (audio != null) line += (audio.isPlaying ? " playing" : " silent") + ", played once " + (audio.lastOneShot ? audio.lastOneShot.name : "nothing");
		var body = g.GetComponent<Rigidbody>();
		if (body != null) line += " velocity " + body.velocity;
		return line;
	}

	// Every object gets a renderer and a collider, as Unity's primitives do.
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.AddComponent<Renderer>();
		g.AddComponent<Collider>();
		return g;
	}

	static T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new() => Make(name, x, y, z).AddComponent<T>();

	static Text Label(string name) => Add<Text>(name);

	static Texture Texture(string name) => new Texture { name = name };

	/// <summary>
	/// A prefab is registered in Resources and taken out of the scene, so it gets no Start or
	/// Update and no Find sees it; only its clones act.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var prefab = Make(name);
		Resources.Add(name, prefab);
		return prefab;
	}

	/// <summary>
	/// Level 0 holds only a FadeTransition and its label, with the colours set here.
	/// </summary>
	static void Title()
	{
		var fade = Add<FadeTransition>("Fade");
		fade.IsFadingOut = true;
		fade.StartColor = Color.white;
		fade.EndColor = new Color(1, 1, 1, 0);
		fade.FinalColor = Color.white;
		fade.FadeLabel = Label("FadeLabel");
	}

	/// <summary>
	/// Scripts look objects up with GameObject.Find by these names (Solid, Plane4, Creater, maps,
	/// MSQ12321, podchet, QWE), so a renamed object breaks them.
	/// </summary>
	static void Game()
	{
		var solid = Add<PlayerStats>("Solid");
		solid.CoinLabelMain = Label("CoinLabelMain");
		solid.CoinLabelSecond = Label("CoinLabelSecond");
		solid.CoinLabelThird = Label("CoinLabelThird");
		solid.ScoreLabel = Label("ScoreLabel");
		var gate = Add<GateState>("Plane4", 0, 0, -21.2f);
		gate.LivesLabel = Label("LivesLabel");
		gate.Pivot = Make("Pivot", 0, 0, -21.2f);
		gate.Slider = Make("GateSlider", 11.4f);
		Add<Spawner>("Creater");
		Make("maps");
		// Ball.OnTriggerEnter treats a collider tagged GameController as the drain that ends a
		// ball.
		Make("Drain", 0, 0, -10).tag = "GameController";
		Add<Bumper>("Bumper", 0.75f, 0.34f, 2.4f);
		var ads = Add<AdManager>("MSQ12321");
		ads.gameID = "example";
		ads.FadeText = Label("AdMessage");
		ads.FadeText.text = "The ad could not be shown";

		var leaderboard = Make("Leaderboard");
		leaderboard.AddComponent<DisplayHighscores>().Lines = new[] { Label("Top1"), Label("Top2"), Label("Top3"), Label("Top4"), Label("Top5") };
		var highscores = leaderboard.AddComponent<Highscores>();
		highscores.webURL = LeaderboardURL;
		highscores.ScoreLabel = Label("OwnLine");
		highscores.Line1 = Label("Line1");
		highscores.Line2 = Label("Line2");
		highscores.Line3 = Label("Line3");
		highscores.Line4 = Label("Line4");
		highscores.StatusText = Label("StatusText");
		highscores.NameInput = Add<NameInput>("Rename");
		highscores.NameInput.InputField = Add<InputField>("NameField");
		Add<PageCounter>("podchet");
		var panel = Make("Panel");
		// Panel starts inactive; Reset and Refresh below get it as their Panel.
		panel.SetActive(false);
		var forward = Make("QWE");
		var back = Make("QWE1");
		var increment = forward.AddComponent<IncrementButton>();
		increment.ShowPanel = back;
		increment.max = 1;
		forward.AddComponent<PageForwardButton>();
		back.AddComponent<DecrementButton>().Panel = forward;
		back.AddComponent<PageBackButton>();
		var reset = Add<PageForwardButton>("Reset");
		reset.IsReset = true;
		reset.Panel = panel;
		var refresh = Add<PageForwardButton>("Refresh");
		refresh.IsRefresh = true;
		refresh.Panel = panel;

		var tap = Add<TapTarget>("qwer1", 0, 0, -8.2f);
		tap.gameObject.AddComponent<AudioSource>();
		tap.HitSound = new AudioClip { name = "hit" };
		tap.NearPanel = Make("NearPanel");
		tap.FarPanel = Make("FarPanel");
		tap.ShelfA = Make("ShelfA");
		tap.ShelfB = Make("ShelfB");
		tap.Gate = gate;
		var menu = Make("Menu");
		var play = Add<MoveController>("chik");
		play.Slider = menu;
		play.TapTargetObject = tap.gameObject;
		var lift = Add<MoveController>("Lift");
		lift.Mode = 1;
		lift.Lifter = Make("Lifter");
		lift.Slider = menu;
		lift.TapTargetObject = tap.gameObject;

		var sound = Add<SoundToggle>("Sound");
		sound.gameObject.AddComponent<AudioSource>();
		sound.SoundOnTexture = Texture("sound on");
		sound.SoundOffTexture = Texture("sound off");
		var options = new GameObject[6];
		// All six objects are made first, so each selector can reference every option.
		for (int i = 0; i < 6; i++) options[i] = Make("Option" + (i + 1));
		for (int i = 0; i < 6; i++)
		{
			var option = options[i].AddComponent<OptionSelector>();
			option.OptionOne = options[0];
			option.OptionTwo = options[1];
			option.OptionThree = options[2];
			option.OptionFour = options[3];
			option.OptionFive = options[4];
			option.OptionSix = options[5];
			option.OptionValue = Skins[i];
			// Only the first option starts selectable and selected.
			option.IsSelectable = option.IsSelected = i == 0;
		}
		var skinShop = Shop("BuySkin", 0, 5, "Skin2");
		skinShop.Label = Label("SkinLabel");
		skinShop.str = "Bought";
		// Buying this Kind 0 item makes the second option selectable, through ShopItem.Update
		// reaching the OptionSelector on ItemObject.
		skinShop.ItemObject = options[1];
		// Kind 1: each purchase costs 3 coins and adds 1 life.
		Shop("BuyLives", 1, 3, "Lives").Amount = 1;
		Add<DemoBilling>("NoAds").Coins = Shop("CoinPack", 2, 100, "CoinPack");
		Add<AdTapCounter>("AdTap");
		foreach (var slot in new[] { "Reward1", "Reward2" })
		{
			var reward = Add<RewardedAdButton>(slot);
			// The second slot uses its own PlayerPrefs keys and raises lives to 2 instead of 1.
			reward.IsSecondSlot = slot == "Reward2";
			reward.DayTexture = Texture("come back tomorrow");
			reward.AltTexture = Texture("watch an ad");
		}
		Add<RandomColor>("Colour").TargetObject = Make("ColourTarget");
		Add<More>("More");
		Add<AdBanner>("Banner");
		Add<TimedMover>("Intro");
		Add<SwipeLevelLoader>("Swipe");
	}

	static ShopItem Shop(string name, int kind, int price, string key)
	{
		var shop = Add<ShopItem>(name);
		shop.Kind = kind;
		shop.Price = price;
		shop.PurchaseKey = key;
		// ItemObject defaults to the shop's own object; only BuySkin replaces it, since only a
		// bought Kind 0 item uses the OptionSelector found there.
		shop.ItemObject = shop.gameObject;
		return shop;
	}
}
