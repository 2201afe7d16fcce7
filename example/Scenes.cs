// The game's two scenes, built as a designer would lay them out in the editor: scene 0 is the
// map, scene 1 is level 1. Art is blank placeholders; only what the scripts read is set.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game.Start registers Map as scene 0 and Level1 as scene 1. Each builder creates the objects,
/// then fills the public fields of the scripts with references to them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The player's whole hierarchy and both rail feet go on this layer, and Game.Start turns off
	/// collisions within it, so ragdoll parts, foot triggers and rail feet never hit each other.
	/// </summary>
	public const int PlayerLayer = 8;
	/// <summary>
	/// Layer 2 is Unity's built-in Ignore Raycast layer. Trigger blocks go there so raycasts with
	/// default masks pass through them.
	/// </summary>
	const int IgnoreRaycast = 2;

	/// <summary>
	/// Positions are local: SetParent keeps the local transform, then x and y are set relative to
	/// the parent. Deactivation comes last, and children of an inactive object are inactive in the
	/// hierarchy.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) g.tag = tag;
		if (!active) g.SetActive(false);
		return g;
	}
	static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }
	static Text Label(string name, GameObject parent, string text = "")
	{
		var t = Add<Text>(Obj(name, parent));
		t.text = text;
		return t;
	}
	/// <summary>
	/// The Image doubles as the button's target graphic, and a label, if given, is a child named
	/// name + "Text".
	/// </summary>
	static Button Btn(string name, GameObject parent, string label = null)
	{
		var g = Obj(name, parent);
		var b = Add<Button>(g);
		b.targetGraphic = Add<Image>(g);
		if (label != null) Label(name + "Text", g, label);
		return b;
	}
	/// <summary>
	/// Sprites carry only a name, which is what Show prints for a renderer or image.
	/// </summary>
	static Sprite Art(string name) { return new Sprite { name = name }; }
	/// <summary>
	/// For example, Line(0, 0, 0.9f, 1) rises from 0 at time 0 to 1 at time 0.9.
	/// </summary>
	static AnimationCurve Line(float t0, float v0, float t1, float v1) { return AnimationCurve.Linear(t0, v0, t1, v1); }
	static ParticleSystem Particles(string name, GameObject parent, bool active = true)
	{
		var g = Obj(name, parent, active: active);
		var p = Add<ParticleSystem>(g);
		// Each effect gets a second particle system on a child named name + "Inner".
		Add<ParticleSystem>(Obj(name + "Inner", g));
		return p;
	}
	/// <summary>
	/// x and y place the box's centre relative to the parent, and w by h sets its size. Only
	/// triggers move to the Ignore Raycast layer; solid blocks stay on the default layer.
	/// </summary>
	static GameObject Block(string name, float x, float y, float w, float h, string tag, bool trigger = false, GameObject parent = null)
	{
		var g = Obj(name, parent, x, y, tag);
		var box = Add<BoxCollider2D>(g);
		box.size = new Vector2(w, h);
		box.isTrigger = trigger;
		if (trigger) g.layer = IgnoreRaycast;
		return g;
	}

	// The GameSparks object: kept from the first map on; a later map's copy removes itself.
	static void Backend()
	{
		// Level1 builds no GameSparks object of its own, so this object must survive loading level
		// 1.
		var gs = Obj("GameSparks");
		var simple = Add<GSsimple>(gs);
		var challenge = Add<GSchallenge>(gs);
		Add<GameSparksUnity>(gs);
		// This must equal the canvas name that Map creates below.
		simple.menuUiName = "MapGUICanvas";
		simple.updateTimer = 60;
		simple.maxDust = 10;
		// The milestones grow by 500 per level: 500, 1000, 1500 and so on, for as many entries as
		// the array already holds.
		for (int i = 0; i < simple.expMilestones.Length; i++) simple.expMilestones[i] = 500 * (i + 1);
		simple.usernameHolder = Label("Username", gs, "Not logged in");
		simple.Submitted = Obj("Submitted", gs);
		simple.submitted = Label("SubmittedText", simple.Submitted);
		simple.GCMlogging = Label("GCMLog", gs);
		simple.amb_start = Obj("AMB Start", gs);
		simple.amb_signin = Label("AMB SignIn", simple.amb_start, "Type your name to sign in");
		// Both test boxes start inactive. Click can't reach them until a script shows them, though
		// Send, Set and Show can.
		simple.amb_testBox = Obj("AMB TestBox", gs, active: false);
		Label("AMB TestPrompt", simple.amb_testBox, "Type a name to submit your time");
		var board = Add<GSleaderboard>(Obj("AMB TopList", simple.amb_testBox));
		board.onLoad = true;
		// The board's object and its text are the board's own GameObject and a Text on it.
		board.leaderObj = board.gameObject;
		board.leaderText = Add<Text>(board.gameObject);
		simple.amb_testBox2 = Obj("AMB TestBox2", gs, active: false);
		Add<amb_levelTIme>(simple.amb_testBox2).LogTime = Label("AMB LevelTime", simple.amb_testBox2);
		simple.amb_testTextObj = Obj("AMB TestText", gs);
		simple.amb_testText = Add<Text>(simple.amb_testTextObj);
		challenge.challengeUI = Obj("ChallengeUI", gs);
	}

	public static void Map()
	{
		// The backend is built first, so its GameSparks object exists before any map script
		// starts.
		Backend();
		var splash = Obj("Splash Screen Holder");
		Add<LoadingScreen>(splash).loadingScreenImage = Add<Image>(Obj("LoadingImage", splash)).gameObject;

		var coins = Obj("BuyCoinsCanvas");
		var buy = Add<BuyCoins>(coins);
		buy.BuyCoinsPopUp = Obj("BuyCoinsPopUp", coins);
		// These fields, like most in Map, hold the label's GameObject rather than its Text.
		buy.BuyCoinsText = Label("BuyCoinsText", buy.BuyCoinsPopUp).gameObject;
		buy.CoinsCostText = Label("CoinsCostText", buy.BuyCoinsPopUp).gameObject;
		buy.NoGoldPopUp = Obj("NoGoldPopUp", coins);
		Label("NoGoldText", buy.NoGoldPopUp, "Not enough gold");

		var gui = Obj("MapGUICanvas");
		var canvas = Add<MapCanvas>(gui);
		Add<MenuButtonSelections>(gui);
		Add<ShutPanel>(gui);
		canvas.XpBar = Add<Image>(Obj("XpBar", gui)).gameObject;
		canvas.XpText = Label("XpText", gui).gameObject;
		canvas.XpLevel = Label("XpLevel", gui).gameObject;
		canvas.ShieldText = Label("ShieldText", gui, "No Shield").gameObject;
		canvas.ShieldTime = Obj("ShieldTime", gui, active: false);
		Label("ShieldTimeText", canvas.ShieldTime);
		canvas.TicketsTime = Obj("TicketsTime", gui);
		Label("TicketsTimeText", canvas.TicketsTime);
		canvas.PogoUpgradeIcon = Obj("PogoUpgradeIcon", gui);
		canvas.PogoUpgradeTime = Obj("PogoUpgradeTime", gui);
		Label("PogoUpgradeTimeText", canvas.PogoUpgradeTime);
		canvas.MedalsText = Label("MedalsText", gui).gameObject;
		canvas.DiamondsText = Label("DiamondsText", gui).gameObject;
		canvas.TicketsText = Label("TicketsText", gui).gameObject;
		canvas.CoinsText = Label("CoinsText", gui).gameObject;
		var currency = Add<Currency>(Obj("Currency", gui));
		currency.gold = Label("GoldText", currency.gameObject);
		currency.coin = Label("CoinText", currency.gameObject);
		currency.key = Label("KeyText", currency.gameObject);
		currency.ticket = Label("TicketText", currency.gameObject);
		var move = Add<MoveText>(Obj("PlayLabel", gui));
		Label("Text", move.gameObject, "PLAY");
		move.position1 = new Vector2(0, 0); move.position2 = new Vector2(0, -10);
		move.fontSize1 = 30; move.fontSize2 = 24;
		Btn("StoreButton", gui, "Store");
		// The level marker is a 1×1 trigger under the GUI canvas, so it sits on the Ignore Raycast
		// layer.
		Add<MapLevelSelect>(Block("MapLevel1", 0, 0, 1, 1, "Untagged", true, gui)).level = 1;

		// Level entries share one leaderboard panel with its play button.
		Label("Error!", gui);
		// The panel starts inactive. Its Play and X buttons become clickable only after a script
		// activates it.
		var panel = Obj("LeaderBoardsPanel", gui, active: false);
		var title = Label("LeaderBoardsTitle", panel);
		var play = Btn("PlayButton", panel, "Play");
		Add<FindAPI>(play.gameObject).buutton = play;
		Btn("ClosePanel", panel, "X");
		// Each row is { lvlNum, minLvl, minTicket }. The row { 3, 1, 20 } makes Level3: level 3,
		// minimum player level 1, and 20 tickets.
		int[,] entries = { { 1, 1, 1 }, { 2, 2, 1 }, { 3, 1, 20 }, { 4, 1, 1 } };
		for (int i = 0; i < entries.GetLength(0); i++)
		{
			var entry = Add<OpenLevelStart>(Obj("Level" + (i + 1), gui));
			entry.lvlNum = entries[i, 0]; entry.sceneNum = 1; entry.worldNum = 1;
			entry.minLvl = entries[i, 1]; entry.minTicket = entries[i, 2];
			// All four entries load scene 1 in world 1 and share one panel, given under both field
			// names, and one title label.
			entry.LeaderBoards = panel; entry.LeaderBoardsPanel = panel; entry.LeaderBoardsText = title;
		}

		var map = Obj("Map");
		var swipe = Add<MapSwipe>(map);
		// The world templates hang under an inactive holder, so they stay hidden until MapSwipe
		// uses them.
		var prefabs = Obj("Prefabs", active: false);
		swipe.worlds = new List<GameObject> { Obj("World1", prefabs), Obj("World2", prefabs) };
		swipe.skyes = new List<GameObject> { Obj("Sky1", map) };
		// There are five places: the centre, then 20 units left and right and 12 up and down.
		swipe.worldPlaces = new[] { new Vector2(0, 0), new Vector2(-20, 0), new Vector2(20, 0), new Vector2(0, 12), new Vector2(0, -12) };
		swipe.rotSensitivityX = 0.05f; swipe.rotSensitivityY = 0.05f;
		swipe.comfortZone = 50; swipe.minSwipeDist = 50; swipe.maxSwipeTime = 1;

		Add<Animator>(Obj("whole_crate"));
		var shake = Add<CrateShake>(Obj("MenuCrate"));
		shake.randomAnimT = new Vector2(1, 2); shake.waitAnimT = new Vector2(2, 3);

		Store();
		Add<PogoAttributesSave>(Obj("PogoAttributeControl"));
	}

	static ToggleButton Toggle(string name, GameObject parent)
	{
		var g = Obj(name, parent);
		var texts = Add<ToggleButtonTexts>(g);
		texts.OnValueText = "ON"; texts.OffValueText = "OFF";
		texts.onSprite = Art("toggle_on"); texts.offSprite = Art("toggle_off");
		texts.onColor = new Color(0, 1, 0); texts.offColor = new Color(0.5f, 0.5f, 0.5f);
		texts.ValueText = Label(name + "Value", g);
		// The texts component and the toggle share one object. The value label is a child named
		// name + "Value", and the toggle swaps sprites rather than tinting.
		var toggle = Add<ToggleButton>(g);
		toggle.targetGraphic = Add<Image>(g);
		toggle.transition = Selectable.Transition.SpriteSwap;
		return toggle;
	}

	static void Store()
	{
		var store = Obj("StoreCanvas");
		var sc = Add<StoreCanvas>(store);
		// Code below picks panels by index: 4 is the pogo upgrade screen, 5 to 8 are the confirm
		// panels, and 9 is settings. Reordering this array rewires them.
		string[] panels = { "ShopPanel", "TicketPanel", "XpPanel", "ShieldPanel", "PogoUpgradePanel", "RefillConfirm", "IncreaseConfirm", "XpConfirm", "ShieldConfirm", "SettingsPanel" };
		sc.StorePanels = panels.Select(p => Obj(p, store)).ToArray();
		// Each confirm panel gets a label, name + "Text", returned through out, and a button, name
		// + "Button", labelled "0", returned as the result.
		GameObject Confirm(int panel, string name, out GameObject field)
		{
			field = Label(name + "Text", sc.StorePanels[panel]).gameObject;
			return Btn(name + "Button", sc.StorePanels[panel], "0").gameObject;
		}
		// For example, Confirm(5, "Refill") puts RefillText and RefillButton on the RefillConfirm
		// panel.
		sc.RefillButton = Confirm(5, "Refill", out sc.RefillTextField);
		sc.IncreaseButton = Confirm(6, "Increase", out sc.IncreaseTextField);
		sc.XpBoostButton = Confirm(7, "XpBoost", out sc.XpTextField);
		sc.BuyShieldButton = Confirm(8, "BuyShield", out sc.ShieldTextField);
		var upgrade = sc.StorePanels[4];
		sc.PogoUpgradeTimer = Label("PogoUpgradeTimer", upgrade).gameObject;
		sc.skipTimerButton = Btn("SkipTimerButton", upgrade, "").gameObject;
		sc.SkipTimerText = Label("SkipTimerText", upgrade, "Skip the wait").gameObject;
		sc.BuyBoltsButton = Btn("BuyBoltsButton", upgrade, "").gameObject;
		sc.ConfirmAssignButton = Btn("ConfirmAssignButton", upgrade, "").gameObject;
		var settings = sc.StorePanels[9];
		sc.musicToggle = Toggle("MusicToggle", settings);
		sc.sfxToggle = Toggle("SfxToggle", settings);
		sc.faceToggle = Toggle("FacebookToggle", settings);
		// Only music and sfx get listeners here, and the handlers ignore the new value, calling
		// MuteMusic or MuteSfx once per change. The Facebook toggle gets none.
		sc.musicToggle.onValueChanged.AddListener(on => sc.MuteMusic());
		sc.sfxToggle.onValueChanged.AddListener(on => sc.MuteSfx());
		sc.playerName = Label("PlayerName", settings);
		sc.playerLevel = Label("PlayerLevel", settings);
		sc.playerMessage = Label("PlayerMessage", settings);

		// The pogo upgrade screen: three pogo buttons over six shared attribute panels.
		var all = Obj("AllAttributes", upgrade);
		var control = Add<ControlPogoPoints>(all);
		control.AvailablePoints = Label("AvailablePoints", all).gameObject;
		var name = Label("PogoName", upgrade).gameObject;
		var level = Obj("PogoLevel", upgrade);
		Label("PogoLevelText", level);
		string[] attributes = { "Speed", "Stability", "Height", "Rotation", "Correction", "Special" };
		// Each panel's attribute is the lowercased name ("Speed" becomes "speed"), and every panel
		// points back at the shared AllAttributes object.
		var attributePanels = attributes.Select(a =>
		{
			var p = Add<AtributePoints>(Obj(a + "Panel", all));
			p.attribute = a.ToLower();
			p.PogoPoints = all;
			p.MaxPointsText = Label(a + "Max", p.gameObject).gameObject;
			p.currentPointsText = Label(a + "Points", p.gameObject).gameObject;
			p.pointAddSpeed = 0.2f;
			return p.gameObject;
		}).ToArray();
		// All three pogo buttons share the name label, the level object, AllAttributes and all six
		// attribute panels; only the UpgradeTimer child belongs to each button alone.
		var buttons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			var b = Btn("Pogo" + (i + 1) + "Button", upgrade).gameObject;
			var gui = Add<PogoAttributesGUI>(b);
			gui.normalSprite = Art("pogo_button"); gui.pressedSprite = Art("pogo_button_pressed");
			gui.isOpen = true;
			gui.leftCornerPogoName = name; gui.leftCornerLevel = level; gui.AllAttributes = all;
			gui.atributePanels = attributePanels;
			Label("Level", b);
			var timer = Obj("UpgradeTimer" + (i + 1), b);
			Add<UpgradeTimer>(timer);
			Label("UpgradeTimerText" + (i + 1), timer);
			gui.otherAtributesInButton = new[] { timer };
			buttons[i] = b;
		}
		// This second pass runs once all three buttons exist. Each button gets the other two:
		// Pogo1Button gets Pogo2Button and Pogo3Button. ToArray runs inside the same iteration, so
		// the captured i is still the current one.
		for (int i = 0; i < 3; i++) buttons[i].GetComponent<PogoAttributesGUI>().otherPogoButtons = buttons.Where(b => b != buttons[i]).ToArray();
		control.Pogos = buttons.ToList();
		sc.pogo1 = buttons[0]; sc.pogo2 = buttons[1]; sc.pogo3 = buttons[2];
	}

	/// <summary>
	/// A zone is a 1-wide, 10-high trigger centred at x, y.
	/// </summary>
	static GameObject Zone(string name, float x, float y, string tag) { return Block(name, x, y, 1, 10, tag, true); }

	// The GameSparks object comes from the map, where it is kept; level 1 reads it.
	public static void Level1()
	{
		// An inactive holder for templates: the dust, hit effect and angle effect copies.
		var prefabs = Obj("Prefabs", active: false);
		// The ground is centred at x 195 and is 420 wide, so it spans x -15 to 405 with its top at
		// y 0. The ceiling lies along y 60.
		Block("Ground", 195, -0.5f, 420, 1, "Ground");
		Block("Ceiling", 195, 60, 420, 1, "Untagged");
		// The player controller is placed at this start point, at (0, 1).
		var start = Obj("Start", null, 0, 1);
		Add<Animator>(Obj("CharacterBox", null, 0, 5));
		Obj("RaycastHitpoint");
		Obj("Null");
		Add<CheckpointSystem>(Obj("CheckPoints"));

		// The crate the player is launched in; its pieces fly apart when it lands.
		var crate = Block("crate", 0, 5, 1.2f, 1.2f, "Untagged");
		Add<Rigidbody2D>(crate);
		Add<Animator>(crate);
		var box = Add<boxCol>(crate);
		box.explosion = Obj("Explosion", crate);
		box.dTime = 1.5f; box.startForce = new Vector2(0.5f, 1f); box.playerRot = -15;
		for (int i = 0; i < 4; i++)
		{
			// The pieces fill the quadrants: i = 0 is at (-0.3, -0.3), 1 at (0.3, -0.3), 2 at
			// (-0.3, 0.3) and 3 at (0.3, 0.3). Their colliders start disabled, and each weighs 50.
			var piece = Block("CratePiece" + i, i % 2 == 0 ? -0.3f : 0.3f, i < 2 ? -0.3f : 0.3f, 0.5f, 0.5f, "Untagged", false, crate);
			piece.GetComponent<BoxCollider2D>().enabled = false;
			Add<Rigidbody2D>(piece).mass = 50;
		}
		var levelStart = Add<LevelStart>(Obj("LevelStart"));
		levelStart.crateT = 1f; levelStart.cratePhysT = 0.1f; levelStart.boxForce = new Vector2(100, 200);
		levelStart.randomAnimT = new Vector2(1, 2); levelStart.waitAnimT = new Vector2(2, 3);

		var cam = Obj("Main Camera", tag: "MainCamera");
		Add<Camera>(cam).orthographicSize = 5;
		var follow = Add<CameraController>(cam);
		follow.maxCameraOffSetX = 3; follow.maxCameraOffSetY = 1; follow.smoothTime = 0.3f;

		Background();
		// CornerButtons comes back through out because SmoothBlack, built near the end, needs it.
		var ui = GameGUI(out CornerButtons corner);

		// The player: a controller with its foot trigger, the ragdoll body and its effects.
		var pc = Obj("PlayerControllerTEST", null, start.transform.position.x, start.transform.position.y, "Player");
		// The controller is scaled by 0.1 and the body by 10, so the body and its parts work at
		// world scale 1 while the foot trigger and child points shrink tenfold.
		pc.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		Add<Rigidbody2D>(pc);
		var foot = Add<CircleCollider2D>(pc);
		// A radius of 3 under the 0.1 scale is about 0.3 world units.
		foot.radius = 3; foot.isTrigger = true;
		var physics = Add<PhysicsTEST>(pc);
		// The older controller is added disabled, leaving PhysicsTEST to drive the player. Its
		// fields are still filled further down.
		var old = Add<PlayerController>(pc);
		old.enabled = false;
		// A local y of 2 under the 0.1 scale puts this point 0.2 units above the controller.
		Obj("RayCastPoint", pc, 0, 2);
		var railPoint = Obj("RailPoint", pc, 0, 0);
		var body = Obj("Player", pc);
		body.transform.localScale = new Vector3(10, 10, 1);
		var player = Add<Player>(body);
		var bodyAnim = Add<Animator>(body);
		// The body collider is a rectangle in body units, from y 0.5 to 2 and 0.6 wide.
		Add<PolygonCollider2D>(body).points = new[] { new Vector2(-0.3f, 0.5f), new Vector2(0.3f, 0.5f), new Vector2(0.3f, 2f), new Vector2(-0.3f, 2f) };
		Add<AudioSource>(body);
		player.spwn = Obj("SpawnPose", pc);
		player.colDifE = 0.4f;
		player.torquePlayer = new Vector2(-100, 100); player.torquePogo = new Vector2(-200, 200); player.torqueOn = true;
		player.addforcePlayer = new Vector2(-50, 50); player.addforcePogo = new Vector2(-100, 100); player.addforceOn = true;
		var dust = Obj("Dust", prefabs, tag: "DustHit");
		Add<ParticleAutoclear>(dust).particle = Add<ParticleSystem>(dust);
		// Each tuple gives a part's name and its local x and y in the body. Every part starts
		// kinematic with a disabled collider.
		var parts = new (string, float, float)[] { ("Head", 0, 1.8f), ("Neck", 0, 1.6f), ("Torso", 0, 1.3f), ("RightUpperArm", 0.2f, 1.4f), ("LeftUpperArm", -0.2f, 1.4f), ("RightForeArm", 0.3f, 1.2f), ("LeftForeArm", -0.3f, 1.2f), ("RightHand", 0.35f, 1f), ("LeftHand", -0.35f, 1f), ("RightThigh", 0.1f, 0.9f), ("LeftThigh", -0.1f, 0.9f), ("RightShin", 0.1f, 0.7f), ("LeftShin", -0.1f, 0.7f), ("RightFoot", 0.15f, 0.55f), ("LeftFoot", -0.15f, 0.55f), ("PogoBody", 0, 0.4f) };
		Animator headAnim = null;
		foreach (var (name, x, y) in parts)
		{
			var part = Obj(name, body, x, y);
			part.transform.localScale = new Vector3(0.2f, 0.2f, 1);
			Add<Rigidbody2D>(part).isKinematic = true;
			Add<PolygonCollider2D>(part).enabled = false;
			// The head's animator is kept for PlayerAnimations below.
			if (name == "Head") headAnim = Add<Animator>(part);
			// Only the head and torso leave the dust template behind when hit.
			if (name == "Head" || name == "Torso") Add<BodyHit>(part).leftbehind = dust;
			if (name == "PogoBody") Add<PogoStickSound>(part);
		}
		foreach (var glow in new[] { "GlowFront", "GlowBack" }) Add<SpriteRenderer>(Obj(glow, body, 0, 1.2f, "Glow")).enabled = false;
		// The layer is set after every child exists, so all of them land on the player layer. The
		// angle indicator is made after this pass and sets its own layer.
		pc.GetComponentsInChildren<Transform>().ToList().ForEach(t => t.gameObject.layer = PlayerLayer);

		var indicator = Obj("AngleIndicator", pc);
		indicator.layer = PlayerLayer;
		var ai = Add<AngleIndicator>(indicator);
		player.aniEff = ai;
		var anims = Add<PlayerAnimations>(Obj("PlayerAnimations", pc));
		anims.headAnimation = headAnim; anims.bodyAnimation = bodyAnim; anims.playerEff = ai;
		anims.deadEnd = Obj("DeathBlast", body, 0, 1);
		anims.deathTimer = 0.5f; anims.deathForce = 300; anims.deathRadius = 3;
		ai.angleEffect = AngleEffectPrefab(prefabs);
		ai.dustEffect = Obj("LandingDust", indicator);
		var hit = Obj("HitEffect", prefabs);
		Add<ParticleAutoclear>(hit).particle = Add<ParticleSystem>(hit);
		ai.hitEffect = hit;
		ai.pumpEffect = Particles("PumpEffect", indicator).gameObject;
		ai.overEffect = Particles("OverEffect", indicator).gameObject;
		ai.stunned = Particles("Stunned", indicator);
		ai.puffEffect = Obj("Puff", indicator);
		ai.physics = physics; ai.PlayerAnim = anims;
		// The grading thresholds rise: red 45, orange 60, yellow 75, green 85.
		ai.redValueE = 45; ai.orangeValueE = 60; ai.yellowValueE = 75; ai.greenValueE = 85; ai.flashTimeE = 0.2f;
		ai.effectLower = 0.2f; ai.maxPump = 20; ai.pumpEffectTime = 0.5f; ai.overEffectTime = 0.5f; ai.puffTime = 0.3f;
		ai.hitDelay = 0.1f; ai.hitFreeze = 0.3f; ai.slowTime = 0.2f;
		ai.overColor = new Color(1, 0, 0); ai.jumpColor = new Color(1, 1, 0);
		// This must equal the rewind button's name in GameGUI.
		ai.buttonName = "RewindButton";

		physics.PlayerAnim = anims; physics.AngleAnim = ai; physics.PlayerBodyAnim = bodyAnim;
		physics.pumpOn = true;
		physics.groundCheckHeight = 3; physics.correctTime = 0.3f; physics.wTime = 0.1f; physics.cTime = 0.2f; physics.goalT = 1;
		physics.speedE = 300; physics.heightE = 500; physics.fallAddition = 0.2f; physics.maxVel = 20;
		physics.bounceSuper = 0.8f; physics.bounceDouble = 400; physics.numOfJumps = 3; physics.deadZone = 10;
		physics.FastAutoCorrectSpeed = 200; physics.momentumMin = 0.1f; physics.autoRotateUpForce = 1; physics.rotationMax = 90;
		// Speed along x rises from 0 to 1 by time 0.9, while speed along y falls from 1 to 0.4
		// over the same span.
		physics.speedCurveX = Line(0, 0, 0.9f, 1); physics.speedCurveY = Line(0, 1, 0.9f, 0.4f);
		physics.fallCurve = Line(0, 0, 0.1f, 1); physics.momentumCurve = Line(0, 0.2f, 1, 0.2f);
		physics.pumpCurve = Line(0, 0, 1, 1);
		physics.mirrorCurveBack = Line(0, 0.2f, 1, 0.6f); physics.mirrorCurveForward = Line(0, 0.1f, 1, 0.4f);
		physics.angleCurveStability = Line(0, 0, 1, 0.8f); physics.speedStabilityCurve = Line(0, 0, 10, 1);
		physics.groundAngleCurve = Line(0, 0, 1, 1);
		physics.rotRateE = 1; physics.rotModE = 100; physics.autoRotModE = 60; physics.rotAccelE = 5; physics.rotDecelE = 5;
		physics.autoRotDecelE = 5; physics.autoRotAccelE = 3; physics.speedStartSpeedE = 0.3f; physics.autoRotateStartTimeE = -0.2f;
		physics.autoRotateStartSpeed = 0.2f;

		var tele = Add<SpriteRenderer>(Obj("TeleSprite")).gameObject;
		// The super jump sign hangs under the game GUI canvas.
		old.teleSprite = tele; old.sj = Obj("SuperJumpSign", ui);
		old.rotRateE = 1; old.rotModE = 100; old.autoRotModE = 60; old.rotAccelE = 5; old.rotDecelE = 5; old.autoRotAccelE = 3;
		old.speedStartSpeedE = 0.3f; old.autoRotateStartTimeE = -0.2f; old.autoRotateStartSpeed = 0.2f; old.rotAccelWallE = 5;
		old.maxVelE = 20; old.minVelE = 10; old.maxAngleE = 40; old.maxAngleWallE = 70; old.maxAngleSlopeDifE = 5;
		old.groundAngleDifDividerE = 8; old.wallJumpMultiplierE = 2; old.wTimeE = 0.1f; old.correctTimeE = 0.3f; old.cTimeE = 0.2f;
		old.yDividerE = 10; old.xDividerE = 10; old.bounceUpE = 30; old.groundCheckHeightE = 3; old.numOfJumpsE = 3;
		old.specialJumpAngleE = 30; old.specialJumpForceE = 400; old.rocketTimeE = 5; old.rocketRepeatE = 0.1f; old.maxVelRocketE = 10;

		var special = Add<SpecialStuff>(Add<SpriteRenderer>(Obj("specialNumber")).gameObject);
		// The ten sprites are indexed by digit: element 3 is number_3.
		special.sprite = Enumerable.Range(0, 10).Select(i => Art("number_" + i)).ToArray();
		special.flashTime = 0.5f;
		special.specialIndicatorFill = Add<Image>(Obj("SpecialFill", Obj("SpecialIndicator", ui)));

		// The rail feet stand alone, outside the controller, so its 0.1 scale doesn't shrink their
		// triggers. They find the player through playerC, and RailCheck also uses the controller's
		// RailPoint.
		var railCheck = Add<RailCheck>(RailFoot("RailCheck"));
		railCheck.playerC = pc; railCheck.pointPosition = railPoint;
		railCheck.offsetY = 0.4f; railCheck.railOffY = 300; railCheck.railOffX = 200; railCheck.railSmooth = 0.1f;
		railCheck.groundCheckHeight = 2; railCheck.maxAngle = 30; railCheck.accFactor = 1; railCheck.decFactor = 1;
		railCheck.startSpeedFactor = 1; railCheck.minSpeed = 2; railCheck.maxSpeed = 10;
		railCheck.speedCurveX = Line(0, 1, 1, 1); railCheck.speedCurveY = Line(0, 1, 1, 1); railCheck.railCurve = Line(0, 1, 1, 1);
		// RailTEST is an alternative rail checker, left disabled.
		var railTest = Add<RailTEST>(RailFoot("RailTEST"));
		railTest.enabled = false;
		railTest.playerC = pc; railTest.offsetY = 0.3f; railTest.railOffY = 300; railTest.railOffX = 200; railTest.railMaxSpeed = 8;
		railTest.speedSmooth = 0.3f; railTest.railSmooth = 0.1f; railTest.groundCheckHeight = 2;

		var tutorial = Add<Tutorial>(Obj("Tutorial", ui));
		tutorial.angle = 330;
		tutorial.arrowRight = TutorialSign("ArrowRight", tutorial.gameObject);
		tutorial.arrowLeft = TutorialSign("ArrowLeft", tutorial.gameObject);
		tutorial.holdRight = TutorialSign("HoldRight", tutorial.gameObject, "Hold!");
		tutorial.holdLeft = TutorialSign("HoldLeft", tutorial.gameObject, "Hold!");
		tutorial.disableTurnRight = Obj("DisableTurnRight", tutorial.gameObject);
		tutorial.disableTurnLeft = Obj("DisableTurnLeft", tutorial.gameObject);
		var black = Add<SmoothBlack>(Add<Image>(Obj("SmoothBlack", ui)).gameObject);
		// SmoothBlack needs the physics script, the tutorial and the corner buttons, so it is
		// wired only after all three exist.
		black.pC = physics; black.tutorials = tutorial; black.cornerButtonsScript = corner;
		black.tutorialMaxDarkness = 0.6f; black.tutorialSmoothFactor = 2;

		// The course is built last, after the player and the GUI.
		Platforms();
	}

	// A rail checker's own kinematic body with a small trigger at the player's foot.
	static GameObject RailFoot(string name)
	{
		var g = Obj(name);
		g.layer = PlayerLayer;
		Add<Rigidbody2D>(g).isKinematic = true;
		var foot = Add<CircleCollider2D>(g);
		foot.radius = 0.3f; foot.isTrigger = true;
		return g;
	}

	/// <summary>
	/// A sign gets a Text only when one is passed; the arrow signs have none.
	/// </summary>
	static GameObject TutorialSign(string name, GameObject parent, string text = null)
	{
		var g = Obj(name, parent);
		Add<Animator>(g);
		if (text != null) Add<Text>(g).text = text;
		return g;
	}

	static GameObject AngleEffectPrefab(GameObject prefabs)
	{
		var g = Obj("AngleEffect", prefabs);
		var e = Add<AngleEffect>(g);
		// Each popup is an inactive child with its own animator. The animator is returned, and the
		// GameObject comes back through out.
		Animator Popup(string name, out GameObject obj)
		{
			obj = Obj(name, g, active: false);
			return Add<Animator>(obj);
		}
		e.pumpAnim = Popup("PumpPopup", out e.pump);
		Add<ParticleSystem>(e.pump);
		e.overAnim = Popup("OverPopup", out e.over);
		e.perfectAnim = Popup("PerfectPopup", out e.perfect);
		e.goodAnim = Popup("GoodPopup", out e.good);
		e.x = Obj("X", g, active: false);
		e.num1 = Add<SpriteRenderer>(Obj("Digit1", g));
		e.num2 = Add<SpriteRenderer>(Obj("Digit2", g));
		// Both digit renderers share this table of ten sprites, indexed by digit 0 to 9.
		e.nums = Enumerable.Range(0, 10).Select(i => Art("digit_" + i)).ToArray();
		e.delay = 0.1f;
		return g;
	}

	static void Background()
	{
		var sky = Obj("Sky", null, 0, 0, "Sky");
		Add<SpriteRenderer>(sky);
		Add<RandomizeBackGround>(sky).bg = new[] { Art("sky_day"), Art("sky_night") };
		Obj("Stars", sky);
		Add<SpriteRenderer>(Obj("SkyObject", sky));
		// Each layer has a tag and a sorting order. Clouds sort at 4, above the small clouds at 2,
		// and hills and mountains at 0.
		foreach (var (name, tag, order) in new[] { ("Hills", "Background", 0), ("Mountains", "BackgroundFar", 0), ("Clouds", "Cloud", 4), ("SmallClouds", "SmallerClouds", 2) })
		{
			var layer = Obj(name, null, 0, 0, tag);
			Add<SpriteRenderer>(layer).sortingOrder = order;
			var r = Add<RandomizeBackGround>(layer);
			// Range(1, 3) yields 1, 2 and 3, so Hills gets hills_day1 to hills_day3 and
			// hills_night1 to hills_night3.
			r.bg = Enumerable.Range(1, 3).Select(i => Art(name.ToLower() + "_day" + i)).ToArray();
			r.nightBg = Enumerable.Range(1, 3).Select(i => Art(name.ToLower() + "_night" + i)).ToArray();
		}
	}

	static GameObject GameGUI(out CornerButtons corner)
	{
		var ui = Obj("GameGUICanvas");
		var pause = Add<PauseMechanics>(ui);
		var timer = Add<Timer>(ui);
		corner = Add<CornerButtons>(ui);
		corner.comfortZone = 50; corner.minSwipeDist = 100; corner.maxSwipeTime = 0.5f;
		pause.StartButton = Btn("StartButton", ui, "Start!").gameObject;
		Add<Animator>(pause.StartButton);
		pause.PauseUI = Obj("PauseUI", ui);
		Btn("ResumeButton", pause.PauseUI, "Resume");
		var board = Add<GSleaderboard>(Obj("PauseLeaderboard", pause.PauseUI));
		board.leaderObj = board.gameObject;
		board.leaderText = Add<Text>(board.gameObject);
		pause.InGameUI = Obj("InGameUI", ui);
		timer.guiTimer = Label("TimerText", pause.InGameUI).gameObject;
		// There are three target times, 30, 40 and 50, which the end table can compare against the
		// final time.
		timer.targetTimers = new List<float> { 30, 40, 50 };
		var pauseButton = Btn("PauseButton", pause.InGameUI, "II");
		pause.GameButtons = Obj("GameButtons", ui);
		var left = Btn("LeftButton", pause.GameButtons);
		Add<UnityEngine.EventSystems.EventTrigger>(left.gameObject);
		var right = Btn("RightButton", pause.GameButtons);
		Add<UnityEngine.EventSystems.EventTrigger>(right.gameObject);
		Btn("LeftSwipeButton", pause.GameButtons);
		Btn("RightSwipeButton", pause.GameButtons);
		var reset = Btn("ResetButton", pause.GameButtons);
		var rewind = Btn("RewindButton", pause.GameButtons, "Rewind");
		Add<Animator>(rewind.gameObject);
		pause.SpecialRewindButton = rewind.gameObject;
		pause.CostText = Label("CostText", rewind.gameObject, "50").gameObject;
		// Pausing blocks left, right, reset and pause, but not rewind or the swipe buttons.
		pause.ButtonsToBlock = new[] { left.gameObject, right.gameObject, reset.gameObject, pauseButton.gameObject };
		pause.PlayerFellGUI = Obj("PlayerFellGUI", ui);
		pause.ReasonText = Label("ReasonText", pause.PlayerFellGUI).gameObject;
		pause.SwipeText = Label("SwipeText", pause.PlayerFellGUI, "Swipe to try again").gameObject;
		pause.RewindPopUp = Obj("RewindPopUp", ui);
		pause.confirmCost = Label("ConfirmCost", pause.RewindPopUp).gameObject;
		pause.FinishGameGUI = Obj("FinishGameGUI", ui);
		pause.EndGameTable = Obj("EndGameTable", ui);
		pause.FinalTime = Label("FinalTime", pause.EndGameTable).gameObject;
		pause.TargetTime1 = Label("TargetTime1", pause.EndGameTable).gameObject;
		pause.TargetTime2 = Label("TargetTime2", pause.EndGameTable).gameObject;
		pause.RestartButton = Btn("Restart", pause.EndGameTable, "Restart").gameObject;
		Add<abm_AddOnClickListener>(pause.RestartButton);
		pause.ClaimRewardsButton = Btn("Map", pause.EndGameTable, "Map").gameObject;
		Add<abm_AddOnClickListener>(pause.ClaimRewardsButton);
		pause.BoostRestartButton = Btn("BoostRestart", pause.EndGameTable, "Boost").gameObject;
		// The confirmation table starts inactive. Its Yes, Buy and Cancel buttons can't be clicked
		// until a script shows it.
		pause.ConfirmationTable = Obj("ConfirmationTable", ui, active: false);
		pause.YesButton = Btn("YesButton", pause.ConfirmationTable, "Yes").gameObject;
		pause.BuyButton = Btn("BuyButton", pause.ConfirmationTable, "Buy").gameObject;
		pause.CancelButton = Btn("CancelButton", pause.ConfirmationTable, "Cancel").gameObject;
		pause.minSwipeDist = 100; pause.worldNum = 1; pause.lvlNum = 1;
		return ui;
	}

	// Ground features along the course, each with room of its own.
	static void Platforms()
	{
		// The course runs left to right from x 20 to 261, on ground that reaches x 405.
		Add<Animator>(Zone("CheckPoint1", 20, 5, "CheckPoint"));
		// Zone makes the box 1×10, and it is then widened to 10×10.
		Zone("ZoomOutArea", 35, 5, "ZoomOut").GetComponent<BoxCollider2D>().size = new Vector2(10, 10);
		// Centred at y 0.25 and 0.5 high, the pad sits exactly on the ground's top at y 0.
		var pad = Block("BouncePad", 50, 0.25f, 2, 0.5f, "Bounce");
		Add<Animator>(pad);
		var bounce = Add<BouncePlatform>(pad);
		bounce.speed = 0.3f; bounce.height = 0.6f;
		Add<AudioSource>(pad);
		Add<BouncePlatformHumming>(pad);
		Add<FacingTrigger>(Zone("FacingLeftTrigger", 60, 5, "FacingTrigger")).facingLeft = true;
		Block("SpecialPickup", 70, 2, 1, 1, "Special", true);
		Add<OneSidePlatform>(Block("OneSidePlatform", 80, 3, 4, 0.5f, "OneSidePlatform")).offset = 0.3f;
		var falling = Block("FallingPlatform", 90, 3, 4, 0.5f, "FallingPlatform");
		Add<Rigidbody2D>(falling).isKinematic = true;
		Add<FallingPlatform>(falling).bCountE = 2;
		// The door is centred at (102, 9) and 6 high, so it spans y 6 to 12.
		var door = Block("ClosingWallDoor", 102, 9, 1, 6, "Ground");
		// Its trigger is a child at local (-2, -4), which puts it at world (100, 5), just before
		// the door.
		var wall = Add<ClosingWall>(Block("ClosingWallTrigger", -2, -4, 1, 10, "ClosingWall", true, door));
		wall.targetYPosition = 3; wall.time = 0.3f;
		var check2 = Zone("CheckPoint2", 110, 5, "CheckPoint");
		Add<Animator>(check2);
		// The next checkpoint is linked after it has been created, 8 units past the door.
		wall.NextCheckPoint = check2;
		var lift = Add<ElevatingPlatform>(Block("ElevatingPlatform", 120, 0.25f, 3, 0.5f, "Ground"));
		// The lift runs from (120, 0.25) up to its top point at (120, 4).
		lift.endPoint = Obj("ElevatorTop", null, 120, 4);
		lift.moveAmount = 1; lift.smoothTime = 20; lift.waitTime = 0.5f; lift.duration = 3;
		var wind = Add<Wind>(Block("WindZone", 135, 5, 10, 10, "Untagged", true));
		wind.windAmount = 300; wind.howOften = 1; wind.howLong = 1;
		// The rail runs from (150, 2) down to (170, 1), and the RailOff circle sits at its end.
		Add<EdgeCollider2D>(Obj("Rail", null, 150, 2, "Rail")).points = new[] { new Vector2(0, 0), new Vector2(20, -1) };
		Add<CircleCollider2D>(Obj("RailOff", null, 170, 1.2f, "RailOff")).radius = 0.4f;
		var group = Obj("ParallaxGroup", null, 180, 0);
		// The trigger's local (0, 5) under the group puts it at world (180, 5).
		Add<ObjectToParallax>(Block("ParallaxTrigger", 0, 5, 1, 10, "Untagged", true, group));
		var path = Add<PathDefinition>(Obj("Path", null, 185, 5));
		// The path points lie at world x 185, 187 and 189, all at y 5.
		path.Points = new[] { Obj("PathA", path.gameObject, 0, 0).transform, Obj("PathB", path.gameObject, 2, 0).transform, Obj("PathC", path.gameObject, 4, 0).transform };
		var goal = Zone("Goal", 200, 5, "Goal");
		Add<Animator>(goal);
		Add<levelEnd>(goal);
		Block("KnockingGround", 215, 0.25f, 2, 0.5f, "KnockingGround", true);
		Zone("WallJumpArea", 225, 5, "WallJump");
		Add<GravityScale>(Zone("GravityZone", 235, 5, "GravityChangeZone")).gravityScale = 0.5f;
		Zone("SuperJumpPickup", 245, 5, "SuperJump");
		// The slope runs from (255, 2) down to (261, 0), ending on the ground's top.
		Add<EdgeCollider2D>(Obj("Slope", null, 255, 2, "Ground")).points = new[] { new Vector2(0, 0), new Vector2(6, -2) };
	}
}
