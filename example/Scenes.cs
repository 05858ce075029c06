// The scenes of the game, built in code as the Unity player would load them from scene files:
// only the objects and components the scripts look up, bind or push, named as the code names
// them, with blank art (empty clips, sprites and sounds). The start and the tests both use it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each scene is built by code into a fresh set of roots: builders make objects with Node, bind
/// fields with Set, and Build switches the set on at the end.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The first scene's name, which is also the name of its one script object.
	/// </summary>
	public const string First = "StartUp";

	// Roots of the scene being built; they stay inactive until the build ends, so no script wakes
	// up before its fields are bound, as when Unity loads a scene. Hidden roots stay inactive.
	static List<GameObject> roots = new List<GameObject>();
	/// <summary>
	/// Roots listed here stay off when the build ends: the screens and the prefab holder.
	/// </summary>
	static HashSet<GameObject> hidden = new HashSet<GameObject>();

	public static void Register()
	{
		// Each builder runs through Build, so the root lists are cleared per scene and roots wake
		// only after every field is set.
		Engine.RegisterScene(First, () => Build(BuildFirst));
		Engine.RegisterScene("Loading", () => Build(BuildLoading));
		Engine.RegisterScene("Game", () => Build(BuildGame));
	}

	/// <summary>
	/// Registers the scenes and loads the first one, as launching the app does; it loads the next
	/// scene at the end of the first frame, and that scene shows its first screen a few frames on.
	/// </summary>
	public static void Launch()
	{
		Register();
		// The scenes are registered before loading, as the load looks the first one up by name.
		Engine.LoadScene(First);
	}

	static void Build(Action body)
	{
		roots.Clear();
		hidden.Clear();
		body();
		// Roots are switched on in the order they were made, after the body has bound every field;
		// a hidden root stays off and keeps its whole tree inactive.
		foreach (GameObject r in roots.ToArray())
			if (!hidden.Contains(r)) r.SetActive(true);
	}

	#region Builder

	/// <summary>
	/// The object at path under parent (a root when parent is null), made where missing, with the
	/// given components added in order.
	/// </summary>
	public static GameObject Node(GameObject parent, string path, params Type[] comps)
	{
		GameObject go = parent;
		// Each path step reuses a child of that name or makes one; at the top level this build's
		// roots are searched instead of a parent, so Node(null, "Intro/IntroCamera") and
		// Node(null, "Intro/PlayerNode") share one Intro.
		foreach (string n in path.Split('/')) {
			Transform t = go ? go.transform.Find(n) : null;
			// If more than one root has the name, the last one made wins.
			if (!go) foreach (GameObject r in roots) if (r && r.name == n) t = r.transform;
			if (t == null) {
				GameObject c = new GameObject(n);
				// A new root starts inactive and is listed, so its scripts stay asleep until Build
				// switches it on; a new child takes its parent's state.
				if (go) c.transform.parent = go.transform;
				else { c.SetActive(false); roots.Add(c); }
				go = c;
			}
			else go = t.gameObject;
		}
		// Components are added on every call, even to an object that already existed, so naming
		// the same type twice gives two of it.
		foreach (Type t in comps) go.AddComponent(t);
		return go;
	}

	public static T Add<T>(GameObject parent, string path) where T : Component
	{
		// GetComponent returns the first T, which is an older one if Node found an object that
		// already had a T.
		return Node(parent, path, typeof(T)).GetComponent<T>();
	}

	/// <summary>Buttons named as their script's OnClick expects, each carrying that script.</summary>
	public static void Buttons(GameObject parent, Type script, params string[] names)
	{
		// A name may be a path: "Coin Window/Button_Coin" also makes Coin Window if it is missing.
		foreach (string n in names) Node(parent, n, script);
	}

	public static GameObject Child(GameObject go, string path)
	{
		// A missing path makes Find return null, so reading gameObject throws.
		return go.transform.Find(path).gameObject;
	}

	/// <summary>
	/// Sets fields (inspector values) by name. A GameObject given for a component field gives its
	/// component of that type, a component given for a GameObject field gives its object, and any
	/// list fills an array field.
	/// </summary>
	public static void Set(object target, params object[] pairs)
	{
		// The pairs alternate field name and value, and an odd count reads past the end and
		// throws; private fields declared on a base class are not found this way and raise a
		// MissingFieldException.
		for (int i = 0; i < pairs.Length; i += 2) {
			FieldInfo f = target.GetType().GetField((string)pairs[i], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (f == null) throw new MissingFieldException(target.GetType().Name, (string)pairs[i]);
			f.SetValue(target, Convert(pairs[i + 1], f.FieldType));
		}
	}

	static object Convert(object v, Type t)
	{
		// A value the field already accepts is stored as it is, so Set(coin, "isCandy", false)
		// stores the bool directly.
		if (v == null || t.IsInstanceOfType(v)) return v;
		// An array field takes any list, each item converted: a List<GameObject> for a UILabel[]
		// field gives each object's UILabel.
		if (t.IsArray && v is IList) {
			IList list = (IList)v;
			Array a = Array.CreateInstance(t.GetElementType(), list.Count);
			for (int i = 0; i < list.Count; i++) a.SetValue(Convert(list[i], t.GetElementType()), i);
			return a;
		}
		// Anything else must be a GameObject or a component, or the cast throws; a component field
		// gets null when the object lacks that component.
		GameObject go = v is Component ? ((Component)v).gameObject : (GameObject)v;
		return t == typeof(GameObject) ? (object)go : go.GetComponent(t);
	}

	/// <summary>A screen: a hidden root with the Camera/Anchor/Panel chain NGUI screens have.</summary>
	public static GameObject Ui(string name, out GameObject panel)
	{
		// The root is marked hidden, so it stays inactive after the build; the panel is the
		// deepest node, and Child(root, "Camera/Anchor/Panel") reaches it again later.
		GameObject root = Node(null, name);
		hidden.Add(root);
		panel = Node(root, "Camera/Anchor/Panel", typeof(UIPanel));
		return root;
	}

	/// <summary>
	/// Returns the object so it can be switched off inside a field assignment; it stays off after
	/// its root is switched on.
	/// </summary>
	static GameObject Hide(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static List<GameObject> Row(GameObject parent, string format, int count, params Type[] comps)
	{
		List<GameObject> list = new List<GameObject>();
		// The format gets the index as {0} and the index plus one as {1}: "Stars/Star{1}" with 3
		// makes Star1 to Star3, and "Tutorial/Tutorial{0}" with 10 makes Tutorial0 to Tutorial9.
		for (int i = 0; i < count; i++) list.Add(Node(parent, string.Format(format, i, i + 1), comps));
		return list;
	}

	static UILabel Label(GameObject parent, string path, string text = "")
	{
		UILabel l = Add<UILabel>(parent, path);
		l.text = text;
		return l;
	}

	static Animation Clips(GameObject go, WrapMode wrap, params string[] names)
	{
		// An existing Animation is reused, so two calls on one object fill one component; each
		// clip is one second long and keyed by its name.
		Animation anim = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (string n in names)
			anim.AddClip(new AnimationClip { name = n, length = 1f, wrapMode = wrap }, n);
		return anim;
	}

	/// <summary>Every AudioClip field of a component gets a silent clip named after the field.</summary>
	static void Sounds(Component c)
	{
		// Only public fields are seen, and each AudioClip field gets a new silent clip named after
		// it.
		foreach (FieldInfo f in c.GetType().GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
	}

	/// <summary>
	/// Used as a value inside this class, Collider means this BoxCollider type; as a type argument,
	/// as in GetComponent&lt;Collider&gt;(), the name still means UnityEngine.Collider.
	/// </summary>
	static Type Collider = typeof(BoxCollider);

	/// <summary>A prefab: kept under an inactive holder, so only its clones take part.</summary>
	static GameObject Prefab(string name, params Type[] comps)
	{
		// Every prefab goes under one Prefabs root, which Node finds again on later calls; being
		// under a hidden root, prefabs are inactive in the hierarchy, so Nearest skips them while
		// Find can still reach them when inactive objects are allowed.
		GameObject holder = Node(null, "Prefabs");
		hidden.Add(holder);
		return Node(holder, name, comps);
	}

	#endregion

	#region First and Loading scenes

	static void BuildFirst()
	{
		Node(null, "StartUp", typeof(StartUp));
		Sound();
	}

	static void BuildLoading()
	{
		Node(null, "NguiController", typeof(NguiController));
		Node(null, "KakaoController", typeof(KakaoController));
		Node(null, "UI Root", typeof(UIRoot), typeof(GUI_Height_Controller));

		// The agreement and login screens are hidden roots; both toggles and the Yes and Login
		// buttons carry GUI_Agreement.
		GameObject agree = Ui("UI (Agreement)", out GameObject p);
		Node(p, "Checkbox_Agree1", typeof(UIToggle), typeof(GUI_Agreement));
		Node(p, "Checkbox_Agree2", typeof(UIToggle), typeof(GUI_Agreement));
		Node(p, "Button_Yes", typeof(GUI_Agreement));
		GameObject login = Ui("UI (Login)", out p);
		Node(p, "Button_Login", typeof(GUI_Agreement));

		Loading loading = Add<Loading>(null, "Loading");
		// Loading gets the two screen roots and the Yes button, reached through the agreement
		// panel's path.
		Set(loading, "gui_GameLogin", login, "gui_Agreement", agree, "button_Yes", Child(agree, "Camera/Anchor/Panel/Button_Yes"));
	}

	static void Sound()
	{
		SoundManager sm = Add<SoundManager>(null, "SoundManager");
		// The two sources are children of the SoundManager object, set before Sounds fills the
		// clip fields.
		sm._bgm = Add<AudioSource>(sm.gameObject, "BGM");
		sm._soundEffect = Add<AudioSource>(sm.gameObject, "Effect");
		Sounds(sm);
	}

	#endregion

	#region Game scene

	static void BuildGame()
	{
		Node(null, "NguiController", typeof(NguiController));
		GameUIController ui = Add<GameUIController>(null, "GameUIController");
		Node(null, "GameController", typeof(GameController));
		PopUpController pop = Add<PopUpController>(null, "PopUpController");
		Node(null, "Audio", typeof(AudioSource), typeof(AudioChannels));
		// The Kakao controller exists only when FOR_KAKAO is 1, which the --kakao option sets
		// before any scene is built.
		if (GameConstant.FOR_KAKAO == 1) Node(null, "KakaoController", typeof(KakaoController));
		Node(null, "PoolManager", typeof(PoolManager));
		Node(null, "FadeController", typeof(UISprite), typeof(FadeController));
		Node(null, "UnityAdsHelper", typeof(UnityAdsHelper));
		Node(null, "PresentBoxManager", typeof(PresentBoxManager));
		Node(null, "GPlayerManager", typeof(GPlayerManager));
		Node(null, "UI Root", typeof(UIRoot), typeof(GUI_Height_Controller));

		GameObject cam = Node(null, "Main Camera", typeof(Camera), typeof(SimpleCamera));
		// The tag lets Camera.main find this camera.
		cam.tag = "MainCamera";
		GameObject intro = Node(null, "Intro/IntroCamera", typeof(Camera));
		Clips(intro, WrapMode.Loop, "intro_camera01");
		// The second intro clip plays once for 2.5 seconds and calls onOneJump at 0.5 seconds and
		// onStartRun at 2.0; Clips above made the Animation it is added to.
		AnimationClip jumpIn = new AnimationClip { name = "intro_camera02", length = 2.5f, wrapMode = WrapMode.Once };
		jumpIn.AddEvent(new AnimationEvent { time = 0.5f, functionName = "onOneJump" });
		jumpIn.AddEvent(new AnimationEvent { time = 2.0f, functionName = "onStartRun" });
		intro.GetComponent<Animation>().AddClip(jumpIn, jumpIn.name);
		intro.AddComponent<IntroCamera>();
		// PlayerNode stands at the same point as the characters.
		Node(null, "Intro/PlayerNode").transform.position = new Vector3(0f, 2.1f, -5.95f);

		// The collider sits on the escalator root and its looping clips on the stairs child.
		GameObject escalator = Node(null, "Escalator", Collider);
		Clips(Node(escalator, "stairs"), WrapMode.Loop, "stairs_up", "stairs_down");
		escalator.AddComponent<escalator_Component>();
		Node(null, "Background", typeof(MeshRenderer), typeof(SimpleOffsetAnim));

		BuildPlayers();
		BuildLevel();
		BuildScreens(ui, pop);
	}

	static void BuildPlayers()
	{
		// The three effect prefabs are shared by all five players.
		GameObject puff = Prefab("puff");
		GameObject itemFx = Prefab("itemFx");
		GameObject itemFx2 = Prefab("itemFx2");
		List<GameObject> players = new List<GameObject>();
		// Five characters, Player0 to Player4, are built alike and all tagged Player.
		for (int i = 0; i < 5; i++) {
			GameObject go = Node(null, "Player" + i, typeof(CharacterController), typeof(CharacterMotor), typeof(PlayerInput),
				typeof(PlayerAnimation), typeof(PlayerItem), typeof(Player));
			go.tag = "Player";
			// Each character stands on the track at the start point, the height its motor lands on.
			go.transform.position = new Vector3(0f, 2.1f, -5.95f);
			// The looping and one-shot clips go into one Animation, as Clips reuses it.
			Clips(go, WrapMode.Loop, "run", "idle");
			Clips(go, WrapMode.Once, "jump", "slide", "turn_run", "turn_run_left");
			// Head-turn bones of both rigs that PlayerAnimation looks up by the saved character.
			Node(go, "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck");
			Node(go, "Browni_Pelvis/Browni_Spine1/Browni_Spine2/Browni_Spine3/Browni_Chest/Browni_Neck1");
			Player p = go.GetComponent<Player>();
			p.puffFx = puff;
			p.trailFx = Node(go, "trail", typeof(ParticleEmitter), typeof(MeshRenderer));
			p.renderObjects = new GameObject[] { Node(go, "mesh", typeof(MeshRenderer)) };
			// PlayerItem's effects are bound through Set, which also reaches non-public fields;
			// each player gets its own effect objects but shares the two item prefabs.
			Set(go.GetComponent<PlayerItem>(), "itemFx", itemFx, "itemFx2", itemFx2,
				"speedFx", Node(go, "speedFx", typeof(ParticleEmitter)), "dragonSpeedFx", Node(go, "dragonSpeedFx", typeof(ParticleEmitter)),
				"magnetFx", Node(go, "magnetFx", typeof(ParticleSystem)), "shieldFx", Node(go, "shieldFx", typeof(ParticleSystem)),
				"dashFx", Node(go, "dashFx", typeof(ParticleSystem)));
			players.Add(go);
		}
		// The dragon is its own root with a collider, a looping run clip and a ride node deep in
		// its joints.
		GameObject dragon = Node(null, "dash_dragon", Collider);
		Clips(dragon, WrapMode.Loop, "run");
		Node(dragon, "joint1/joint7/joint8/rideNode");
		PlayerHelper helper = dragon.AddComponent<PlayerHelper>();
		helper.coinSound = new AudioClip { name = "coinSound" };
		helper.dragonSpeedFx = Node(dragon, "dragonSpeedFx", typeof(ParticleEmitter));
		// The player list is kept for BuildLevel, so BuildPlayers must run first.
		playerList = players;
	}

	/// <summary>
	/// Filled by BuildPlayers and read by BuildLevel in the same build; between builds it still
	/// holds the last scene's players.
	/// </summary>
	static List<GameObject> playerList;

	static void BuildLevel()
	{
		PrefabLoader loader = Add<PrefabLoader>(null, "PrefabLoader");
		// The two breakable prefabs go into PrefabLoader fields by name through Set.
		Set(loader, "stage03_pillar_break", Breakable("stage03_pillar_break"), "stage03_dog_break", Breakable("stage03_dog_break"));
		LevelMaker level = Add<LevelMaker>(null, "LevelMaker");
		level.players = playerList.ToArray();
		List<Transform> blocks = new List<Transform>();
		// Enum.GetNames lists the names in value order, so blockPrefabs[i] is the block for the
		// i-th value, named "Block " plus the name.
		foreach (string n in Enum.GetNames(typeof(Platform.BlockType))) blocks.Add(Prefab("Block " + n, typeof(Platform)).transform);
		level.blockPrefabs = blocks.ToArray();
		level.coinPrefab = Pickup("Coin", "Coin", typeof(CoinMagnet));
		level.coinGreenPrefab = Pickup("Coin_Green", "Coin_Green", typeof(CoinMagnet));
		level.coinRedPrefab = Pickup("Coin_Red", "Coin_Red", typeof(CoinMagnet));
		level.candyPrefab = Pickup("Candy", "Item_Candy");
		// Three star prefabs, Item_Star01 to Item_Star03, each with an Item_Back mesh child.
		level.starPrefabs = new Transform[3];
		for (int i = 0; i < 3; i++) {
			level.starPrefabs[i] = Pickup("Item_Star0" + (i + 1), "Item_Star0" + (i + 1), typeof(Item));
			Node(level.starPrefabs[i].gameObject, "Item_Back", typeof(MeshRenderer));
		}
		level.magnetPrefab = Pickup("Item_Magnet", "Item_Magnet");
		level.speedPrefab = Pickup("Item_Speed", "Item_Speed");
		level.shieldPrefab = Pickup("Item_Shield", "Item_Shield");
		level.jumpPadPrefab = Pickup("JumpPad", "jumpPad");
		level.enemyPrefab = Pickup("Enemy", "Enemy", typeof(Enemy));
		level.golemPrefab = Pickup("Golem", "Golem", typeof(Golem));
		level.obstaclePrefab = Pickup("Obstacle", "Obstacle", typeof(Obstacle));
		// A null tag leaves these triggers with the default tag.
		level.pillarPrefab = Pickup("stage03_obj05", null);
		level.dogPrefab = Pickup("stage03_obj07", null);
		level.turnTriggerPrefab = Pickup("Turn Trigger", null);
		level.pendingTriggerPrefab = Pickup("PendingInput Trigger", null);
		level.warpGatePrefab = Pickup("Warp Gate", "Warp Gate");
		level.deadZonePrefab = Pickup("Dead Zone", "Dead Zone");
	}

	/// <summary>A track object: a prefab with a trigger collider, tagged as the scripts test it.</summary>
	static Transform Pickup(string name, string tag, params Type[] comps)
	{
		// The collider is made a trigger and extra scripts follow it; the transform is returned
		// because the LevelMaker fields hold transforms.
		GameObject go = Prefab(name, Collider);
		go.GetComponent<Collider>().isTrigger = true;
		foreach (Type t in comps) go.AddComponent(t);
		if (tag != null) go.tag = tag;
		return go.transform;
	}

	static GameObject Breakable(string name)
	{
		GameObject go = Prefab(name);
		// Three fragments, frag1 to frag3, each with a rigidbody and a box collider.
		Row(go, "frag{1}", 3, typeof(Rigidbody), Collider);
		return go;
	}

	#endregion

	#region Screens

	static void BuildScreens(GameUIController ui, PopUpController pop)
	{
		GameObject p;
		Type gp = typeof(GUI_GamePlay);

		// Title: the plain flavour waits for a tap; its two buttons open settings and records.
		ui.gui_GameTitle = Ui("UI (Title)", out p);
		Buttons(p, typeof(GUI_GameRank), "Button_Config", "Button_Record");

		// Run HUD
		ui.gui_GamePlay = Ui("UI (GamePlay)", out p);
		Node(p, "Button_Pause", gp);
		ui.gui_Score = Label(p, "Label_Score", "0");
		ui.gui_Coin = Label(p, "Label_Coin", "0");
		ui._starSprite = Row(p, "Stars/Star{1}", 3, typeof(UISprite)).ConvertAll(g => g.GetComponent<UISprite>()).ToArray();
		ui.gui_Distance = Hide(Node(p, "Distance"));
		ui.gui_panel_Distance = Node(ui.gui_Distance, "Panel_Distance");
		ui.gui_label_Distance = Label(ui.gui_panel_Distance, "Label_Distance");
		ui.gui_DragonSkip = Hide(Node(p, "DragonSkip"));
		ui.gui_DragonButton = Node(ui.gui_DragonSkip, "Button_Dragon", gp);
		GUI_DragonBall ball = Add<GUI_DragonBall>(p, "DragonBall");
		// Gage1 to Gage5 are bare objects.
		ball.gui_levelGage = Row(ball.gameObject, "Gage{1}", 5).ToArray();
		List<GameObject> tutorials = Row(p, "Tutorial/Tutorial{0}", 10, typeof(UILabel));
		// Each tutorial label is hidden and shows its own name, such as Tutorial3, so a shown one
		// can be told apart in the show command's output.
		tutorials.ForEach(t => Hide(t).GetComponent<UILabel>().text = t.name);
		// TutorialController is an active root that holds all ten labels.
		Add<TutorialController>(null, "TutorialController").gui_Tutorials = tutorials.ToArray();

		ui.gui_GamePause = Ui("UI (Pause)", out p);
		Buttons(p, gp, "Button_Resume", "Button_Restart", "Button_Menu");

		foreach (GameObject s in new[] { ui.gui_GamePlay, ui.gui_GamePause })
			foreach (GUI_GamePlay c in s.GetComponentsInChildren<GUI_GamePlay>(true)) {
				c.gui_pause = ui.gui_GamePause;
				c.gui_title = ui.gui_GameTitle;
			}

		ui.gui_GameMenu = Ui("UI (Menu)", out p);
		TweenPosition menuTween = p.AddComponent<TweenPosition>();	// the menu slides in over a result
		Buttons(p, typeof(GUI_MainMenu), "Button_Back", "Button_Life", "Button_Config", "Button_PresentBox");
		// Friends, mail and missions are Kakao services.
		if (GameConstant.FOR_KAKAO == 1) Buttons(p, typeof(GUI_MainMenu), "Button_Friend", "Button_Mail", "Button_Mission");

		// Continue popup and the results
		ui.gui_GameContinue = Ui("UI (Continue)", out p);
		Type gc = typeof(GUI_GameContinue);
		// The continue screen carries GUI_GameContinue on its panel, its timer label and every
		// button, and all of them get the same fields below.
		p.AddComponent<TweenPosition>();
		p.AddComponent(gc);
		ui.gui_GameContinue_Counter = Label(p, "Label_Timer");
		p.transform.Find("Label_Timer").gameObject.AddComponent(gc);
		Buttons(p, gc, "Button_CandyContinue", "Button_Ad", "Button_Skip", "Button_Menu", "Coin Window/Button_Coin", "Coin Window/Button_Candy", "Button_Ranking");
		UILabel candyCount = Label(p, "Button_CandyContinue/Label_Count");
		// CoinLabels adds the counter labels under the Coin Window buttons made just above,
		// reusing those objects.
		CoinLabels(Child(p, "Coin Window"));
		// Every continue script shares the menu's tween.
		foreach (GUI_GameContinue c in p.GetComponentsInChildren<GUI_GameContinue>(true))
			Set(c, "label_candyCount", candyCount, "label_timer", ui.gui_GameContinue_Counter, "button_Ad", Child(p, "Button_Ad"), "_tweenPosition", menuTween);

		// GameOver replaces p with the new screen's panel, so the labels below land on that
		// screen.
		ui.gui_GameOver = GameOver("UI (GameOver)", menuTween, out p);
		ui.gui_GameOver_HiScore = Label(p, "Label_HiScore");
		ui.gui_GameOver_Score = Label(p, "Label_Score");
		ui.gui_GameOver_Coin = Label(p, "Label_Coin");
		ui.gui_GameOver_Distance = Label(p, "Label_Distance");
		ui.gui_GameOver_LevelBonus = Label(p, "Label_LevelBonus");
		ui.gui_NewRecord = Hide(Node(p, "NewRecord", typeof(UISprite)));
		ui.gui_GameOver_Kakao = GameOver("UI (GameOver Kakao)", menuTween, out p);
		ui.gui_GameOver_HiScore_Kakao = Label(p, "Label_HiScore");
		ui.gui_GameOver_Score_Kakao = Label(p, "Label_Score");
		ui.gui_GameOver_Coin_Kakao = Label(p, "Label_Coin");
		ui.gui_GameOver_Distance_Kakao = Label(p, "Label_Distance");
		ui.gui_GameOver_LevelBonus_Kakao = Label(p, "Label_LevelBonus");

		// Character select, plain and Kakao
		ui.gui_SelectPlayer = SelectPlayer("UI (SelectPlayer)", false, out ui.gui_SelectPlayerSetUp);
		ui.gui_GamePlayer_Kakao = SelectPlayer("UI (SelectPlayer Kakao)", true, out ui.gui_SelectPlayerSetUp_Kakao);

		// Game ready: equipment upgrade and boosts; the plain store shows the same screen.
		ui.gui_GameReady_Kakao = ui.gui_UpgradeItem = GameReady(out ui.gui_GameReady_SetUp);

		// Shops
		ui.gui_BuyCoin = Ui("UI (BuyCoin)", out p);
		Type bc = typeof(GUI_BuyCoin);
		Buttons(p, bc, "Button_Back", "CoinTab", "CandyTab");
		// CoinLabels returns the coin label then the candy label, so [1] is the candy counter.
		ui.gui_CoinShop_TotalCandy = CoinLabels(p)[1];
		ui.gui_coinWindow = Node(p, "Coin Window");
		ui.gui_candyWindow = Hide(Node(p, "Candy Window"));
		// Six coin buttons, Button_Coin1 to Button_Coin6, under one grid.
		Row(p, "Coin Window/Grid/Button_Coin{1}", 6, bc);
		Row(p, "Candy Window/Grid/Button_Candy{1}", 6, bc);
		foreach (GUI_BuyCoin c in p.GetComponentsInChildren<GUI_BuyCoin>(true))
			Set(c, "gui_coinWindow", ui.gui_coinWindow, "gui_candyWindow", ui.gui_candyWindow);

		ui.gui_BuyCoin_Kakao = Ui("UI (BuyCoin Kakao)", out p);
		Type bk = typeof(GUI_BuyCoin_Kakao);
		Buttons(p, bk, "Button_Back", "CoinTab", "CandyTab", "LifeTab");
		Asset(p);
		ui.gui_coinWindow_Kakao = Node(p, "Coin Window");
		ui.gui_candyWindow_Kakao = Hide(Node(p, "Candy Window"));
		ui.gui_lifeWindow_Kakao = Hide(Node(p, "Life Window"));
		// Each Kakao shop button sits under its own item: Item1/Button_Coin1 and so on.
		Row(p, "Coin Window/Grid/Item{1}/Button_Coin{1}", 6, bk);
		Row(p, "Candy Window/Grid/Item{1}/Button_Candy{1}", 6, bk);
		Row(p, "Life Window/Grid/Item{1}/Button_Life{1}", 6, bk);

		// Settings, cheats, records
		ui.gui_GameConfig = Config("UI (Config)", "Button_SignOut");
		ui.gui_GameConfig_Kakao = Config("UI (Config Kakao)", "Button_LogOut_Kakao");
		// p now points at the Kakao config panel, which gets the set-up script and its three
		// labels.
		p = Child(ui.gui_GameConfig_Kakao, "Camera/Anchor/Panel");
		Set(p.AddComponent<GUI_GameConfig_SetUp>(), "label_kakaoId", Label(p, "Label_KakaoId"), "label_Ver", Label(p, "Label_Ver"),
			"label_RecentVer", Label(p, "Label_RecentVer"));

		ui.gui_GameCheat = Ui("UI (Cheat)", out p);
		Buttons(p, typeof(GUI_GameCheat), "Button_Back", "Button_ResetData");
		Node(p, "Checkbox_Super", typeof(UIToggle), typeof(GUI_GameCheat));
		Node(p, "Checkbox_Ad", typeof(UIToggle), typeof(GUI_GameCheat));

		ui.gui_GameRecord = Ui("UI (Record)", out p);
		Set(p.AddComponent<GUI_GameRecord>(), "label_bestScore", Label(p, "Label_BestScore"), "label_bestRun", Label(p, "Label_BestRun"),
			"label_bestCoin", Label(p, "Label_BestCoin"), "label_TotalRun", Label(p, "Label_TotalRun"),
			"label_TotalCoin", Label(p, "Label_TotalCoin"), "label_gamePlayCount", Label(p, "Label_PlayCount"));
		// The back button on the records screen carries GUI_Friend.
		Node(p, "Button_Back", typeof(GUI_Friend));

		// Kakao lobby: ranking
		ui.gui_GameRank_Kakao = Ui("UI (Rank)", out p);
		Buttons(p, typeof(GUI_GameRank), "Button_Start", "Button_Back", "Button_Rank1", "Button_Rank2", "Button_Life", "Button_Store", "Button_Config", "Button_Record");
		Node(p, "Checkbox_Heart", typeof(UIToggle), typeof(GUI_GameRank));
		Buttons(p, typeof(GUI_MainMenu), "Button_Friend", "Button_Mail", "Button_Mission");
		// One row prefab serves both ranking tables; its heart toggle and profile picture carry
		// GUI_BarItem.
		GameObject rankRow = Prefab("Rank Item");
		foreach (string n in new[] { "Label (Score)", "Label (Name)", "Label (Num)" }) Label(rankRow, n);
		Node(rankRow, "Toggle (Heart)", typeof(UIToggle), typeof(GUI_BarItem));
		Node(rankRow, "Sprite (Profile)", typeof(UITexture), typeof(GUI_BarItem));
		Row(rankRow, "Sprite (Medal{1})", 3, typeof(UISprite));
		// Each rank tab's table gets rankTab 1 or 2; the all-players tab starts hidden.
		ui.gui_RankTab_Friend = Table(p, "Rank Friend", typeof(UITable_Rank), rankRow, "rankTab", 1);
		ui.gui_RankTab_All = Hide(Table(p, "Rank All", typeof(UITable_Rank), rankRow, "rankTab", 2));

		// Missions, mail, friends, presents
		ui.gui_Mission_Kakao = Ui("UI (Mission)", out p);
		Buttons(p, typeof(GUI_Mission), "Button_Back", "Button_Mission1", "Button_Mission2");
		GameObject missionRow = Prefab("Mission Item");
		foreach (string n in new[] { "Window/Label (Item)", "Window/Label (Name)", "Window/Toggle_Mission/Label" }) Label(missionRow, n);
		Node(missionRow, "Window/Sprite (Profile)", typeof(UISprite));
		// The mission tables get tab 1 for the day and 2 for the week, the week tab starting
		// hidden.
		ui.gui_MissionTab_Day = Table(p, "Mission Day", typeof(UITable_Mission), missionRow, "tab", 1);
		ui.gui_MissionTab_Week = Hide(Table(p, "Mission Week", typeof(UITable_Mission), missionRow, "tab", 2));

		ui.gui_Mail = Ui("UI (Mail)", out p);
		Buttons(p, typeof(GUI_Mail), "Button_Back", "Button_MailAll");
		GameObject mailRow = Prefab("Mail Item");
		foreach (string n in new[] { "Window/Label (Item)", "Window/Label (Name)" }) Label(mailRow, n);
		Node(mailRow, "Window/Sprite (Profile)", typeof(UISprite));
		Table(p, "Mail", typeof(UITable_Mail), mailRow);

		ui.gui_InviteFriend = Ui("UI (InviteFriend)", out p);
		Node(p, "Button_Back", typeof(GUI_Friend));
		GameObject inviteRow = Prefab("Invite Item");
		Label(inviteRow, "Window/Label (Name)");
		Node(inviteRow, "Window/Sprite (Profile)", typeof(UITexture), typeof(GUI_BarItem));
		Node(inviteRow, "Window/Toggle_Invite", typeof(UIToggle), typeof(GUI_BarItem));
		Table(p, "Invite", typeof(UITable_Invite), inviteRow);

		ui.gui_PresentBox = Ui("UI (PresentBox)", out p);
		Buttons(p, typeof(GUI_Present), "Button_Back", "Button_Ad");
		// Node finds the PresentBoxManager root made earlier in this build instead of making a new
		// one, and its coin label is placed on the present box screen.
		Node(null, "PresentBoxManager").GetComponent<PresentBoxManager>().label_Coin = Label(p, "Label_Coin");

		// Alerts and confirm popups; every button carries GUI_Alert
		Type al = typeof(GUI_Alert);
		ui.gui_Alert_Candy = Ui("UI Alert (Candy)", out p);
		Buttons(p, al, "Button_Yes (candy)", "Button_No");
		ui.gui_Alert_Coin = Ui("UI Alert (Coin)", out p);
		Buttons(p, al, "Button_Yes (coin)", "Button_No");
		ui.gui_Alert_GameQuit = Ui("UI Alert (GameQuit)", out p);
		Buttons(p, al, "Button_Yes (game_quit)", "Button_No");
		// Each of the five popups goes into the popup controller field named popUp_ plus its name,
		// with Yes and No buttons carrying that name.
		foreach (string n in new[] { "CoinConfirm", "CandyConfirm", "HeartConfirm", "InviteConfirm", "ReceiveHeart" }) {
			Set(pop, "popUp_" + n, Ui("UI PopUp (" + n + ")", out p));
			Buttons(p, al, "Button_Yes (" + n + ")", "Button_No (" + n + ")");
		}
		// The popup fields set just above are read back to reach their panels.
		Label(Child(pop.popUp_CoinConfirm, "Camera/Anchor/Panel"), "Label_Coin");
		Label(Child(pop.popUp_CandyConfirm, "Camera/Anchor/Panel"), "Label_Candy");
		Label(Child(pop.popUp_HeartConfirm, "Camera/Anchor/Panel"), "Label_Heart");
		Set(pop, "popUp_InviteFinished", Ui("UI PopUp (InviteFinished)", out p));
		Node(p, "Button_Ok (InviteFinished)", al);
	}

	/// <summary>The coin and candy counters: Button_Coin and Button_Candy with their labels.</summary>
	static LabelGUI_TotalCoin[] CoinLabels(GameObject parent)
	{
		// The counters are placed as Button_Coin and Button_Candy children; Set writes the isCandy
		// flag that tells them apart.
		LabelGUI_TotalCoin coin = Node(parent, "Button_Coin/UILabel (coin)", typeof(UILabel), typeof(LabelGUI_TotalCoin)).GetComponent<LabelGUI_TotalCoin>();
		LabelGUI_TotalCoin candy = Node(parent, "Button_Candy/UILabel (candy)", typeof(UILabel), typeof(LabelGUI_TotalCoin)).GetComponent<LabelGUI_TotalCoin>();
		Set(coin, "isCandy", false);
		Set(candy, "isCandy", true);
		return new LabelGUI_TotalCoin[] { coin, candy };
	}

	static GUI_Asset_SetUp Asset(GameObject parent)
	{
		// The asset panel has level, candy and coin labels.
		GUI_Asset_SetUp a = Add<GUI_Asset_SetUp>(parent, "Asset Panel (Up)");
		a.label_Level = Label(a.gameObject, "Label_Level");
		a.label_Candy = Label(a.gameObject, "Label_Candy");
		a.label_Coin = Label(a.gameObject, "Label_Coin");
		return a;
	}

	static GameObject GameOver(string name, TweenPosition menuTween, out GameObject p)
	{
		GameObject root = Ui(name, out p);
		p.AddComponent<TweenPosition>();
		p.AddComponent<GUI_GameOver>();
		Buttons(p, typeof(GUI_GameOver), "Button_Restart", "Button_Home", "Button_Menu", "Button_Ranking", "Coin Window/Button_Coin", "Coin Window/Button_Candy");
		CoinLabels(Child(p, "Coin Window"));
		// The game-over panel and its buttons carry GUI_GameOver, and every one of those scripts
		// gets the menu's tween.
		foreach (GUI_GameOver c in p.GetComponentsInChildren<GUI_GameOver>(true))
			c._tweenPosition = menuTween;
		return root;
	}

	static GameObject SelectPlayer(string name, bool kakao, out GUI_SelectPlayer_SetUp setUp)
	{
		GameObject root = Ui(name, out GameObject p);
		Type sp = typeof(GUI_SelectPlayer);
		setUp = p.AddComponent<GUI_SelectPlayer_SetUp>();
		Buttons(p, sp, "Button_Back", "Button_Left", "Button_Right", "Button_Store", "Button_Coin");
		Node(p, "Drag Area", typeof(BoxCollider), sp);
		// Only the plain screen has coin and candy counters; the Kakao one gets the asset panel
		// below instead.
		if (!kakao) CoinLabels(p);
		// Models go under the screen root, not the panel, three units apart on x: Model0 at 0 and
		// Model4 at 12, seen by the Player Camera at (0, 1, -10).
		setUp._array_player = Row(root, "Players/Model{0}", 5).ToArray();
		for (int i = 0; i < 5; i++) setUp._array_player[i].transform.position = new Vector3(i * 3f, 0f, 0f);
		setUp._array_playerDesc = Row(p, "Desc/Desc{0}", 5, typeof(UILabel)).ToArray();
		// Each description reads "character" and its index.
		for (int i = 0; i < 5; i++) setUp._array_playerDesc[i].GetComponent<UILabel>().text = "character " + i;
		setUp._array_startButton = Row(p, "Start Buttons/Button_Play{1}", 5, sp).ToArray();
		// Only the first play button, Button_Play1, gets a Check sprite.
		Node(setUp._array_startButton[0], "Check", typeof(UISprite));
		if (kakao) setUp._gui_assetSetUp = Asset(p);
		Camera cam = Add<Camera>(root, "Player Camera");
		cam.transform.position = new Vector3(0f, 1f, -10f);
		// Every GUI_SelectPlayer on the panel, the drag area included, aims at this camera.
		foreach (GUI_SelectPlayer c in p.GetComponentsInChildren<GUI_SelectPlayer>(true)) c._targetCamera = cam;
		return root;
	}

	static GameObject GameReady(out GUI_GameReady_SetUp s)
	{
		GameObject root = Ui("UI (GameReady)", out GameObject p);
		Type gr = typeof(GUI_GameReady);
		s = p.AddComponent<GUI_GameReady_SetUp>();
		Buttons(p, gr, "Button_Start", "Button_Back", "Button_ChangePlayer", "Button_Life", "Equip/Window/Button_UpgradeItem", "Boost/Window/Button_BuyItem");
		Asset(p);
		s.gui_Players = Row(p, "Players/Player{0}", 5, typeof(UISprite)).ToArray();
		s.gui_EquipItem_Selectors = Row(p, "Equip/Selector{0}", 3, typeof(UISprite)).ToArray();
		s.gui_EquipItem_Descs = Row(p, "Equip/Desc{0}", 3, typeof(UILabel)).ToArray();
		s.gui_EquipItem_Gages = Row(p, "Equip/Window/Gage{1}", 5, typeof(UISprite)).ToArray();
		s.label_UpgradeItem_Price = Label(p, "Equip/Window/Label_Price");
		// Three upgrade buttons, Button_Item0 (Upgrade) to Button_Item2 (Upgrade), each get a
		// Label_Level, and those labels become the array.
		s.gui_UpgradeItem_LevelLabels = Row(p, "Equip/Button_Item{0} (Upgrade)", 3, gr).ConvertAll(g => Label(g, "Label_Level")).ToArray();
		s.gui_BoostItem_Selectors = Row(p, "Boost/Selector{0}", 4, typeof(UISprite)).ToArray();
		s.gui_BoostItem_Descs = Row(p, "Boost/Desc{0}", 4, typeof(UILabel)).ToArray();
		// Four boost buttons, each with a Label_Count that goes into the array.
		s.gui_BoostItem_CountLabels = Row(p, "Boost/Button_Item{0} (Boost)", 4, gr).ConvertAll(g => Label(g, "Label_Count")).ToArray();
		return root;
	}

	static GameObject Config(string name, string signOut)
	{
		GameObject root = Ui(name, out GameObject p);
		Buttons(p, typeof(GUI_GameConfig), "Button_Back", signOut);
		// Each of the four checkboxes carries the toggle and both config scripts.
		foreach (string n in new[] { "Checkbox_Music", "Checkbox_Sound", "Checkbox_Tutor", "Checkbox_Push" })
			Node(p, n, typeof(UIToggle), typeof(GUI_GameConfig), typeof(CheckboxGUI_Config));
		return root;
	}

	/// <summary>A tab holding a UITable filled from a row prefab by its table script.</summary>
	static GameObject Table(GameObject parent, string name, Type script, GameObject row, params object[] fields)
	{
		GameObject tab = Node(parent, name);
		// The table script sits beside the UITable on a Table child; itemPrefab is set first, then
		// any extra name-value pairs, none being given for the mail and invite tables.
		Component c = Node(tab, "Table", typeof(UITable), script).GetComponent(script);
		Set(c, "itemPrefab", row);
		Set(c, fields);
		return tab;
	}

	#endregion
}
