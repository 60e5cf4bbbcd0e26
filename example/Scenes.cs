using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the four scenes in code, as the engine's scene files would: the objects, their scripts
/// and the wiring of their fields, colliders on the layers that the scripts test, and placeholder
/// clips and sprites named after their fields.
/// </summary>
public static class Scenes {

	/// <summary>
	/// The x of the four lanes, from left to right. BotRoll1 to BotRoll4 sit at these x values, and
	/// BombTimer compares a bomb's x exactly with the same four numbers, so both places have to
	/// change together.
	/// </summary>
	static readonly float[] Lanes = { -2.1f, -0.7f, 0.7f, 2.1f };
	/// <summary>
	/// Row order of the upgrade stats: index i puts that stat's icons at y 2 - i and names its
	/// button in upper case plus _BUTTON, so Slots is index 2, sits at y 0 and gets SLOTS_BUTTON.
	/// </summary>
	static readonly string[] Stats = { "Lifes", "Strength", "Slots", "Luck" };

	/// <summary>Lists the four scenes with their builders.</summary>
	public static void List() {
		// These names are the only ones that RequestScene accepts; any other name is logged as not
		// in the build.
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("Main Menu", MainMenu);
		Engine.AddScene("Day Hero", DayHero);
		Engine.AddScene("Upgrades", Upgrades);
	}

	/// <summary>The splash's Animator calls StartJump after 1 s, then PassarDeMenu 2 s later.</summary>
	public static void Splash() {
		SplashScreenGame splash = Make("Splash", 0f, 0f).AddComponent<SplashScreenGame>();
		Placeholders(splash);
		splash.AllSplashObj = Make("AllSplashObj", 0f, 0f);
		// Each part's name is also the SplashScreenGame field it fills. The parts are children of
		// AllSplashObj, so hiding that one object hides all four.
		foreach (string part in new[] { "CaraCyvatraObj", "DenteCimaObj", "DenteBaixoObj", "CyvatraLetraObj" }) {
			GameObject animated = Make(part, 0f, 0f, 0, splash.AllSplashObj);
			animated.AddComponent<Animation>().enabled = false;
			typeof(SplashScreenGame).GetField(part).SetValue(splash, animated);
		}
		GameObject start = Make("WelvobexStart", 0f, 0f);
		start.AddComponent<WelvobexStart>();
		start.AddComponent<AudioSource>();
		// The state ends once the frame times it has summed reach its length, which at 1/30 s a
		// frame takes about 30 frames for Jump and about 60 more for Menu.
		Animator animator = start.AddComponent<Animator>();
		animator.SetState("Jump", 1f, "Menu", "StartJump");
		animator.SetState("Menu", 2f, null, "PassarDeMenu");
		animator.Play("Jump");
	}

	public static void MainMenu() {
		HUDManager hud = Hud(true);
		hud.Back = Trigger("Back", -2.2f, 4.2f, 14);
		hud.Quit = Prompt("Confirm");
		hud.gameObject.AddComponent<Video>();
		Trigger("PlayButton", 0f, -3f, 8, 1.6f).AddComponent<Play>();
		Trigger("MenuList", -2.2f, -4.2f, 19);
		// Hud added the MenuClick, so GetComponent finds it on the HUD object.
		MenuClick click = hud.GetComponent<MenuClick>();
		// The items stack 1.1 apart at x -2.2. Only Upgrades (layer 21) and Tutorial (layer 20)
		// get trigger boxes.
		click.LeaderBoard = Item("LeaderBoard", -3.1f, 0);
		click.Achievements = Item("Achievements", -2f, 0);
		click.Upgrades = Item("Upgrades", -0.9f, 21);
		click.Creditos = Item("Creditos", 0.2f, 0);
		click.Tutorial = Item("Tutorial", 1.3f, 20);
		click.Login = Item("Login", 2.4f, 0);
	}

	public static void DayHero() {
		HUDManager hud = Hud(false);
		hud.PausePlay = Trigger("PausePlay", -2.2f, 4.2f, 11);
		hud.Quit = Prompt("MenuButton");

		GameObject spawner = Make("GameEngine", 0f, 0f);
		spawner.AddComponent<AudioSource>();
		GameEngine engine = spawner.AddComponent<GameEngine>();
		Placeholders(engine);
		// Needs public GameEngine fields named Prenda1 to Prenda20, and each one holds a prefab,
		// not a live object.
		for (int i = 1; i <= 20; i++) {
			GameObject gift = Trigger("Prenda" + i, 0f, 0f, 16);
			gift.AddComponent<Prenda>();
			typeof(GameEngine).GetField("Prenda" + i).SetValue(engine, Engine.Prefab(gift));
		}
		GameObject bomb = Trigger("Bomb", 0f, 0f, 26);
		bomb.AddComponent<Prenda>();
		bomb.AddComponent<BombTimer>();
		bomb.AddComponent<AudioSource>();
		engine.Bomb = Engine.Prefab(bomb);
		GameObject ball = Trigger("SnowBall", 0f, 0f, 18, 0.8f, 0.5f);
		SnowBall rolling = ball.AddComponent<SnowBall>();
		// BolaDeNeve points at the ball's own transform, and Instantiate repoints it at the copy's
		// transform because it is a part of the original.
		rolling.BolaDeNeve = ball.transform;
		rolling.Warning = Prefab("Warning");
		engine.SnowBall = Engine.Prefab(ball);
		engine.FirstTutorial = Prefab("FirstTutorial");
		engine.SecondTutorial = Prefab("SecondTutorial");
		engine.ThirdTutorial = Prefab("ThirdTutorial");

		GameObject body = Make("Player", 0f, 2.7f);
		// Make placed the player at z 0; this line keeps x and y and moves it to z -6.
		body.transform.localPosition = new Vector3(0f, 2.7f, -6f);
		body.AddComponent<AudioSource>();
		body.AddComponent<BoxCollider2D>();
		Player player = body.AddComponent<Player>();
		Placeholders(player);
		// ApanharPresente and Esvaziar fall back to BotStopped after 0.5 s. Morrer calls
		// ShowGameOver after 1 s and then stops.
		player.anim = body.AddComponent<Animator>();
		player.anim.SetState("ApanharPresente", 0.5f, "BotStopped");
		player.anim.SetState("Esvaziar", 0.5f, "BotStopped");
		player.anim.SetState("Morrer", 1f, null, "ShowGameOver");
		player.Baganim = Make("Bag", 1.5f, -0.5f, 0, body).AddComponent<Animator>();
		player.FULL = Make("FULL", -1f, 4.2f);
		player.FULL.SetActive(false);
		player.PointsHUD = Text("PointsHUD", 1f, 4.2f);
		player.ClickPointer = Prefab("ClickPointer");
		GameObject over = Make("GameOver", 0f, 0f);
		RecordApagar record = over.AddComponent<RecordApagar>();
		record.Cookies = Text("Cookies", 0f, 0.5f, over);
		record.Record = Text("Record", 0f, -0.5f, over);
		// The Cookies and Record texts are children of GameOver, so each copy's RecordApagar
		// points at that copy's own texts.
		player.TheGameOver = Engine.Prefab(over);
		player.TheBack = Trigger("Back", 0f, -4.6f, 14);
		player.TheBack.SetActive(false);
		for (int i = 1; i <= 4; i++) {
			GameObject roller = Make("BotRoll" + i, Lanes[i - 1], -4.2f);
			roller.AddComponent<SpriteRenderer>();
			roller.AddComponent<Animator>();
			typeof(Player).GetField("BotRoll" + i).SetValue(player, roller);
		}
		GameObject cage = Make("TheCage", 0f, 0f);
		// This box is not a trigger, so when it overlaps another non-trigger box, both objects get
		// OnCollision messages instead of OnTrigger ones.
		cage.AddComponent<BoxCollider2D>().size = new Vector2(1.4f, 1.4f);
		player.TheCage = Engine.Prefab(cage);
		player.IceStrike = Engine.Prefab(Trigger("IceStrike", 0f, 0f, 27, 1.2f, 1.2f));
		player.SlowPool = Engine.Prefab(Trigger("SlowPool", 0f, 0f, 25));

		Trigger("WalkArea", 0f, -0.1f, 23, 5.2f, 6.4f);
		Trigger("Treno", 0f, 4.2f, 17, 1.6f, 1.6f).AddComponent<Treno>();
		GameObject joyStick = Make("JoyStick", 0f, -2f);
		joyStick.AddComponent<JoyStick>().InPad = Make("InPad", 0f, 0f, 0, joyStick);
	}

	public static void Upgrades() {
		HUDManager hud = Hud(true);
		hud.Back = Trigger("Back", -2.2f, 4.2f, 14);
		UpgradeManager upgrades = Make("UpgradeManager", 0f, 0f).AddComponent<UpgradeManager>();
		Placeholders(upgrades);
		hud.GetComponent<MenuClick>().TheUpgradeManager = upgrades;
		// Icon NAMEn sits in its stat's row (y 2, 1, 0, -1) at x -2.4 + 0.45 (n - 1).
		foreach (FieldInfo field in typeof(UpgradeManager).GetFields()) {
			if (field.FieldType == typeof(GameObject)) {
				// For field Luck3, TrimEnd leaves Luck and the level is 3, so the icon lands at x
				// -2.4 + 0.45 × 2 = -1.5 and y 2 - 3 = -1.
				string stat = field.Name.TrimEnd("0123456789".ToCharArray());
				int level = int.Parse(field.Name.Substring(stat.Length));
				GameObject icon = Make(field.Name, -2.4f + 0.45f * (level - 1), 2 - Array.IndexOf(Stats, stat));
				icon.AddComponent<SpriteRenderer>();
				field.SetValue(upgrades, icon);
			}
		}
		for (int i = 0; i < Stats.Length; i++) {
			// Square 0.8 buttons on layer 22, one per stat row, at x 2.6.
			Trigger(Stats[i].ToUpperInvariant() + "_BUTTON", 2.6f, 2 - i, 22, 0.8f, 0.8f);
		}
	}

	/// <summary>The camera, and the HUD object with its music, HUDManager, sound button and MenuClick.</summary>
	static HUDManager Hud(bool cookies) {
		// Camera.main returns the first active camera, and this is the only one the scene makes.
		Make("Main Camera", 0f, 0f).AddComponent<Camera>();
		GameObject hud = Make("HUD", 0f, 0f);
		hud.AddComponent<AudioSource>();
		HUDManager manager = hud.AddComponent<HUDManager>();
		Placeholders(manager);
		manager.Sound = Trigger("Sound", 2.2f, 4.2f, 9);
		if (cookies) {
			manager.BiscoitosText = Text("BiscoitosText", 0f, 4.2f);
		}
		hud.AddComponent<MenuClick>().TheGameHUDManager = manager;
		return manager;
	}

	/// <summary>The prompt panel prefab (a tap closes it) with its confirm button below it.</summary>
	static GameObject Prompt(string confirm) {
		// Engine.Prefab recurses over children, so the confirm button leaves the scene together
		// with the panel.
		GameObject panel = Trigger("Quit", 0f, 0f, 13, 3f, 1.5f);
		Trigger(confirm, 0f, -1.4f, 12, 1.2f, 0.6f, panel);
		return Engine.Prefab(panel);
	}

	/// <summary>A menu item, hidden at first; those with a layer are buttons.</summary>
	static GameObject Item(string name, float y, int layer) {
		GameObject item = layer == 0 ? Make(name, -2.2f, y) : Trigger(name, -2.2f, y, layer);
		item.SetActive(false);
		return item;
	}

	static GameObject Make(string name, float x, float y, int layer = 0, GameObject parent = null) {
		GameObject made = new GameObject(name);
		made.layer = layer;
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		// Set after the parent is assigned, so x and y count from the parent's position.
		made.transform.localPosition = new Vector3(x, y, 0f);
		return made;
	}

	static GameObject Prefab(string name) {
		return Engine.Prefab(Make(name, 0f, 0f));
	}

	/// <summary>A sprite with a trigger box: a button, a gift, an area.</summary>
	static GameObject Trigger(string name, float x, float y, int layer, float width = 1f, float height = 1f, GameObject parent = null) {
		GameObject made = Make(name, x, y, layer, parent);
		made.AddComponent<SpriteRenderer>();
		BoxCollider2D box = made.AddComponent<BoxCollider2D>();
		// With a trigger on either side, an overlap sends OnTrigger messages. Raycasts test this
		// same size.
		box.isTrigger = true;
		box.size = new Vector2(width, height);
		return made;
	}

	static TextMesh Text(string name, float x, float y, GameObject parent = null) {
		return Make(name, x, y, 0, parent).AddComponent<TextMesh>();
	}

	/// <summary>Blank clips and sprites, named after the script's fields.</summary>
	static void Placeholders(MonoBehaviour script) {
		// GetFields returns public fields only, so clips and sprites held in private fields stay
		// null.
		foreach (FieldInfo field in script.GetType().GetFields()) {
			if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(script, new AudioClip { name = field.Name });
			} else if (field.FieldType == typeof(Sprite)) {
				field.SetValue(script, new Sprite { name = field.Name });
			}
		}
	}
}
