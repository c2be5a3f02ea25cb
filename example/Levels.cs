// The host's layout of the game's two levels, built in code as Unity would load the scenes: only
// the objects, names, tags, children, components and wiring that the game's scripts find or use.
// There is no art: names stand in for meshes, textures and sounds.
using UnityEngine;

public static class Levels {
	/// <summary>Where a slid-out panel item waits: off screen to the left.</summary>
	static readonly Vector3 Away = Vector3.left * 20000;

	/// <summary>
	/// Parents the new object before setting localPosition, because the parent setter keeps the
	/// world position. As a result, x, y and z are offsets from the parent. For example, O("end",
	/// road, 0, 0, 100) sits 100 ahead of its road in z wherever the road is.
	/// </summary>
	static GameObject O(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static UILabel Label(string name, GameObject parent, string text = "") {
		UILabel label = O(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The x scale is the sprite's width, which the host's show command prints, so each bar starts
	/// at width 10.
	/// </summary>
	static UISlicedSprite Bar(string name, GameObject parent) {
		UISlicedSprite bar = O(name, parent).AddComponent<UISlicedSprite>();
		bar.transform.localScale = new Vector3(10, 25, 1);
		return bar;
	}

	/// <summary>A panel item that slides in with TweenPosition and out with TweenPosition_back;
	/// one item of each group sends the finish callbacks to the UI object.</summary>
	static GameObject Slide(Component item, GameObject receiver = null, string inCall = null, string outCall = null, bool playing = false) {
		// The item's laid-out place is where it shows. Away puts the other end 20000 to the left,
		// well past the 10000 beyond which the host's show and click treat an object as off
		// screen.
		Vector3 at = item.transform.localPosition;
		TweenPosition slideIn = item.gameObject.AddComponent<TweenPosition>();
		slideIn.from = at + Away;
		slideIn.to = at;
		// With playing false, both tweens start off and the item stays in place until a script
		// enables one. With true, the slide-in runs from the first frame its object is active.
		slideIn.enabled = playing;
		TweenPosition_back slideOut = item.gameObject.AddComponent<TweenPosition_back>();
		slideOut.from = at;
		slideOut.to = at + Away;
		slideOut.enabled = false;
		// Items built without a receiver still slide but send nothing, because a tween only calls
		// back when eventReceiver is set and callWhenFinished is not empty. Each group passes the
		// UI object to one item only, so each slide reports once.
		slideIn.eventReceiver = slideOut.eventReceiver = receiver;
		slideIn.callWhenFinished = inCall;
		slideOut.callWhenFinished = outCall;
		// Returns the item's object, so callers can keep it in a Scene_ field and hang labels and
		// buttons under it.
		return item.gameObject;
	}

	static AudioSource Sound(string name, GameObject parent, bool loop) {
		AudioSource sound = O(name, parent).AddComponent<AudioSource>();
		sound.loop = loop;
		return sound;
	}

	static Collider Box(GameObject g, float x, float y, float z) {
		Collider box = g.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		return box;
	}

	/// <summary>Level 0: the title, high scores, exit and car select.</summary>
	public static void Menu() {
		// The menu's three UI scripts share one object, so a handler the host sends to UI reaches
		// each of them.
		GameObject ui = O("UI");
		StartUI start = ui.AddComponent<StartUI>();
		SelectCarUI select = ui.AddComponent<SelectCarUI>();
		// Turned off, so the car select's Start and Update wait until something enables it. Its
		// Awake still runs once the level is built, because waking does not check enabled.
		select.enabled = false;
		Scene_1 scene = ui.AddComponent<Scene_1>();

		start.welcomePanel = O("welcomePanel", ui);
		// Buttons are bare objects named after their handlers. The host's click command looks for
		// a visible object with that name and sends the name to UI.
		foreach (string button in new[] { "onPlayClick", "onScoreClick", "showConfirmExit", "OnShowGift", "onRateBtnClick", "onMoreGameClick", "onGetFreeBtnClick" })
			O(button, start.welcomePanel);

		start.exitPanel = O("exitPanel", ui);
		O("exitQuestion", start.exitPanel);
		O("onExitClick", start.exitPanel);
		O("onCancelBtnClick", start.exitPanel);
		// Turning the panel and its children off hides them from GameObject.Find and from the
		// host's show and click until a script activates them again.
		start.exitPanel.SetActiveRecursively(false);

		start.scorePanel = O("scorePanel", ui);
		TopUI top = start.scorePanel.AddComponent<TopUI>();
		scene.Score_back = Slide(O("onRankBackClick", start.scorePanel).transform);
		// Only bestScores carries the receiver: ScoreClick goes to UI when it has slid in, and
		// RankBackClick when it has slid out. The back button and lastScore slide without
		// reporting.
		scene.Score_scores = Slide(O("bestScores", start.scorePanel).transform, ui, "ScoreClick", "RankBackClick");
		// The three labels are children of bestScores, so they move with its slide.
		top.labels = new[] { Label("best1", scene.Score_scores), Label("best2", scene.Score_scores), Label("best3", scene.Score_scores) };
		scene.Score_scoreRight = Slide(O("lastScore", start.scorePanel).transform);
		top.lastLabel = Label("last", scene.Score_scoreRight);
		start.scorePanel.SetActiveRecursively(false);

		GameObject panel = start.selectPanel = O("selectPanel", ui);
		// playing: true arms the slide-in, but the panel is turned off below. Inactive objects get
		// no Update, so the items slide in from the left only after the panel is activated.
		scene.Select_back = Slide(O("onSelectBackClick", panel).transform, playing: true);
		// playBuy is this group's reporter: PlayClick when it has slid in, SelectOver when it has
		// slid out.
		scene.Select_playBuy = Slide(O("playBuy", panel).transform, ui, "PlayClick", "SelectOver", true);
		select.Play_Button = O("onSelectPlayClick", scene.Select_playBuy);
		select.Buy_Button = O("onBuyClick", scene.Select_playBuy);
		select._OWN = O("owned", scene.Select_playBuy);
		select.Price_label = Label("price", scene.Select_playBuy);
		// The nested assignment stores the slid stat item in Scene_1 and makes the bar its child,
		// so the bar slides with the item while SelectCarUI gets the bar sprite itself.
		select.ACC_label = Bar("accBar", scene.Select_acc = Slide(O("acc", panel).transform, playing: true));
		select.SPD_label = Bar("speedBar", scene.Select_spd = Slide(O("speed", panel).transform, playing: true));
		select.LIFE_label = Bar("lifeBar", scene.Select_life = Slide(O("life", panel).transform, playing: true));
		select.CTRL_label = Bar("controlBar", scene.Select_ctrl = Slide(O("control", panel).transform, playing: true));
		select.CoinNum_label = Label("bankedCoins", scene.Select_coin = Slide(O("coins", panel).transform, playing: true));
		scene.Select_lock = Slide(O("lockBox", panel).transform, playing: true);
		select.Lock = O("lock", scene.Select_lock);
		// Locks and names are listed in the cars' order, 1 to 3.
		select.locks = new[] { O("lock1", scene.Select_lock), O("lock2", scene.Select_lock), O("lock3", scene.Select_lock) };
		select.names = new[] { O("carName1", scene.Select_lock), O("carName2", scene.Select_lock), O("carName3", scene.Select_lock) };
		scene.Select_next = Slide(O("onNextClick", panel).transform, playing: true);
		scene.Select_prev = Slide(O("onPrevClick", panel).transform, playing: true);
		panel.SetActiveRecursively(false);

		GameObject shower = O("CarShower");
		shower.AddComponent<CarShower>();
		for (int i = 1; i <= 3; i++) {
			// Each car stands 50 further back in z from CarShower.posVec: Car1 at it, Car2 50
			// behind, Car3 100 behind.
			Vector3 at = CarShower.posVec - new Vector3(0, 0, (i - 1) * 50);
			GameObject car = O("Car" + i, shower, at.x, at.y, at.z);
			// Added turned off; the host's where command reports such a car as still rather than
			// idling.
			car.AddComponent<Animation>().enabled = false;
			// Car_Manager gets the car and four wheel objects, all placed at the car's origin.
			Car_Manager wheels = car.AddComponent<Car_Manager>();
			wheels._car = car;
			wheels._L1 = O("L1", car);
			wheels._L2 = O("L2", car);
			wheels._R1 = O("R1", car);
			wheels._R2 = O("R2", car);
		}

		Main_RoadManager road = O("Main_RoadManager").AddComponent<Main_RoadManager>();
		// The three road pieces lie 370 apart in z, from 0 up to 740.
		road.M_Road_1 = O("M_Road_1", null, 0, 0, 740);
		road.M_Road_2 = O("M_Road_2", null, 0, 0, 370);
		road.M_Road_3 = O("M_Road_3");

		GameObject music = O("Main_music");
		music.AddComponent<Main_music>();
		music.AddComponent<AudioSource>().loop = true;
	}

	/// <summary>Level 1: the race.</summary>
	public static void Race() {
		// EnemyManager and Move look the player up with GameObject.Find("Player"), so the name
		// matters as well as the tag.
		GameObject player = O("Player", null, 1);
		player.tag = "Player";
		player.AddComponent<Player>();
		player.AddComponent<Controller>();
		// The box is 6 wide, 4 high and 10 long. Two boxes touch when each centre gap is at most
		// half their summed sizes, so a 6x10x6 coin box touches the player within 6 in x, 7 in y
		// and 8 in z.
		Box(player, 6, 4, 10);
		O("car", player).AddComponent<MeshRenderer>();
		// A plain Renderer, so that Player's GetComponentInChildren<MeshRenderer> finds the car.
		GameObject flame = O("flame", player, 0, 0, -6);
		flame.AddComponent<Renderer>();
		flame.AddComponent<AccFrame>();

		GameObject cars = O("PlayCars");
		for (int i = 1; i <= 3; i++) O("car", O("Car" + i, cars)).AddComponent<MeshRenderer>();

		GameObject camera = O("Main Camera", null, 0, 30, -60);
		// Tagged so that Camera.mainCamera, which looks up the MainCamera tag, finds it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// The camera, the left rail and the police all get ObjectFllow with the player as target.
		camera.AddComponent<ObjectFllow>().target = player;
		O("RailL", null, -40).AddComponent<ObjectFllow>().target = player;
		// The police start 150 behind and 3 up, with the same box size as the player, so the
		// trigger test can report the two meeting.
		GameObject police = O("Police", null, 0, 3, -150);
		police.tag = "Police";
		police.AddComponent<ObjectFllow>().target = player;
		Box(police, 6, 4, 10);

		RoadManager roads = O("RoadManager").AddComponent<RoadManager>();
		// Road turns each piece into a prefab, so these fields hold templates that take part in no
		// frame until RoadManager instantiates them.
		roads.Road1 = Road("Road1");
		roads.Road2 = Road("Road2");
		roads.Road3 = Road("Road3");
		roads.Road4 = Road("Road4");

		GameObject sprite = O("coinSprite");
		sprite.AddComponent<GUITexture>();
		sprite.AddComponent<GoldSprite>();
		// Taken out of the scene, so the sprite gets no frames of its own and the host's show does
		// not list it.
		Engine.Prefab(sprite);
		// Six coins with ids 0 to 5. Move lays the whole row ahead again once coin 5, the row's
		// last, is more than 100 behind the player.
		for (int i = 0; i < 6; i++) {
			GameObject coin = O("coin" + (i + 1));
			coin.tag = "Coin";
			Box(coin, 6, 10, 6);
			CoinTrigger trigger = coin.AddComponent<CoinTrigger>();
			trigger.id = i;
			// Every coin points at the prefab's GUITexture, not at a copy.
			trigger.coinSprite = sprite.GetComponent<GUITexture>();
			coin.AddComponent<Move>();
		}
		O("CoinInit").AddComponent<CoinInit>();

		ItemManager items = O("ItemManager").AddComponent<ItemManager>();
		items.Jiasu = Item<InvincibleTrigger>("Jiasu");
		items.Xitie = Item<MegnetTrigger>("Xitie");
		items.Yinshen = Item<InvisibleTrigger>("Yinshen");

		GameObject traffic = O("Traffic");
		traffic.tag = "Enemy";
		Box(traffic, 6, 4, 10);
		// Enemy is assigned after AddComponent. This works because scripts added while loading are
		// only woken once the whole level is built, so EnemyManager's Awake, which instantiates
		// EnemyNum copies of the traffic car, already sees the prefab.
		O("EnemyManager").AddComponent<EnemyManager>().Enemy = Engine.Prefab(traffic);

		O("Pause").AddComponent<Pause>();

		SoundsManager sounds = O("SoundsManager").AddComponent<SoundsManager>();
		// The loop flags matter here. A looping sound keeps isPlaying until it is stopped, so
		// SoundsManager starts it only once. A one-shot sound is over at once, so it plays again
		// on each call.
		sounds.coinSound = Sound("coin", sounds.gameObject, false);
		sounds.runSound = Sound("engine", sounds.gameObject, true);
		sounds.accSound = Sound("acceleration", sounds.gameObject, true);
		sounds.policeSound = Sound("siren", sounds.gameObject, true);
		sounds.crashSound = Sound("crash", sounds.gameObject, false);
		sounds.readySound = Sound("countdown", sounds.gameObject, false);

		RaceUI();
	}

	static void RaceUI() {
		GameObject ui = O("UI");
		// As in the menu, the race's UI scripts share the UI object, which receives every handler
		// the host clicks.
		MainGameUI game = ui.AddComponent<MainGameUI>();
		Scene_2 scene = ui.AddComponent<Scene_2>();

		GameObject hud = game.mainGamePanel = O("mainGamePanel", ui);
		game.life_1 = O("life1", hud);
		game.life_2 = O("life2", hud);
		game.life_3 = O("life3", hud);
		game.time_label = Label("time", hud);
		game.dis_label = Label("distance", hud);
		game.score_label = Label("score", hud);
		game.coin_label = Label("coins", hud);
		game.speed_label = Label("speed", hud);
		(game.left_Fill = O("gaugeLeft", hud).AddComponent<UIFilledSprite>()).fillAmount = 0;
		(game.right_Fill = O("gaugeRight", hud).AddComponent<UIFilledSprite>()).fillAmount = 0;
		game.itemIcon1 = O("ghostIcon", hud);
		game.itemIcon2 = O("magnetIcon", hud);
		game.itemIcon3 = O("boostIcon", hud);
		game.touchTips = O("touchTips", hud);
		O("onPauseClick", hud);
		// The sound button holds both icons, soundOn and soundOff, as children.
		GameObject soundButton = O("onSoundClick", hud);
		game.music_on = O("soundOn", soundButton);
		game.music_off = O("soundOff", soundButton);

		game.readyPanel = O("readyPanel", ui);
		game.readyBG = O("readyBG", game.readyPanel);
		// ReadyUI sits on readyBG and gets the objects of the four countdown labels, with the
		// texts 3, 2, 1 and GO.
		ReadyUI ready = game.readyBG.AddComponent<ReadyUI>();
		ready.label3 = Label("count3", game.readyBG, "3").gameObject;
		ready.label2 = Label("count2", game.readyBG, "2").gameObject;
		ready.label1 = Label("count1", game.readyBG, "1").gameObject;
		ready.labelGO = Label("countGO", game.readyBG, "GO").gameObject;

		GameObject pause = game.pausePanel = O("pausePanel", ui);
		game.pauseBG = O("pauseBG", pause);
		// onResumeClick is the pause group's reporter: OutGamePanel once it has slid in,
		// OutPausePanel once it has slid out.
		scene.Pause_1 = Slide(O("onResumeClick", pause).transform, ui, "OutGamePanel", "OutPausePanel");
		scene.Pause_2 = Slide(O("onMainClick", pause).transform);
		scene.Pause_3 = Slide(O("onSelectClick", pause).transform);
		scene.Pause_4 = Slide(O("onScoreClick", pause).transform);
		O("onRateClick", pause);
		O("onMoreClick", pause);
		O("OnGetGift", pause);

		GameObject over = game.gameOverPanel = O("gameOverPanel", ui);
		game.gameOverBG = O("gameOverBG", over);
		GameOverUI result = game.gameOverBG.AddComponent<GameOverUI>();
		// Here the labels themselves slide, since Slide takes any component. finalScore reports
		// OnGameOver after sliding in and OutOverPanel after sliding out; onScoreClick below does
		// not slide.
		scene.Over_1 = Slide(result.score_label = Label("finalScore", over), ui, "OnGameOver", "OutOverPanel");
		scene.Over_2 = Slide(result.hScore_label = Label("bestScore", over));
		scene.Over_3 = Slide(result.dis_label = Label("finalDistance", over));
		scene.Over_4 = Slide(result.time_label = Label("finalTime", over));
		scene.Over_5 = Slide(result.coin_label = Label("finalCoins", over));
		scene.Over_6 = Slide(O("onAgainClick", over).transform);
		scene.Over_7 = Slide(O("onMainClick", over).transform);
		scene.Over_8 = Slide(O("onSelectClick", over).transform);
		O("onScoreClick", over);

		GameObject rank = game.rankListPanel = O("rankListPanel", ui);
		game.rankBG = O("rankBG", rank);
		TopUI top = game.rankBG.AddComponent<TopUI>();
		// Unlike the menu's labels, these hang directly off rankListPanel and are slid themselves,
		// with best1 carrying the callbacks.
		top.labels = new[] { Label("best1", rank), Label("best2", rank), Label("best3", rank) };
		top.lastLabel = Label("last", rank);
		scene.Rank_1 = Slide(top.labels[0], ui, "ScoreClick", "RankBackClick");
		scene.Rank_2 = Slide(top.labels[1]);
		scene.Rank_3 = Slide(top.labels[2]);
		scene.Rank_4 = Slide(top.lastLabel);
		O("onRankBackClick", rank);
		// Shown by SetActiveRecursively(true) when they are first needed.
		pause.SetActiveRecursively(false);
		over.SetActiveRecursively(false);
		rank.SetActiveRecursively(false);
	}

	static GameObject Road(string name) {
		// A road piece with start and end markers 100 behind and 100 ahead of its centre, 200
		// apart.
		GameObject road = O(name);
		O("start", road, 0, 0, -100);
		O("end", road, 0, 0, 100);
		road.AddComponent<SmoothMove>();
		return Engine.Prefab(road);
	}

	/// <summary>
	/// The constraint repeats AddComponent's. Each item gets its trigger script T, PowerupMove and
	/// a coin-sized 6x10x6 box, and leaves the scene as a prefab.
	/// </summary>
	static GameObject Item<T>(string name) where T : Component, new() {
		GameObject item = O(name);
		item.AddComponent<T>();
		item.AddComponent<PowerupMove>();
		Box(item, 6, 10, 6);
		return Engine.Prefab(item);
	}
}
