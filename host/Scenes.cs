// The engine's part that the scenes would hold: each scene built in code from the project's own
// components, with only the objects and field values that the scripts need. Art is left blank.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Components created here stay asleep until Build switches their roots on. The order of creation
/// is therefore free: a field can be filled after its owner is added, and Awake still sees it set.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These are the top-level objects of the scene being built, in creation order. Each one is
	/// made inactive by Root and switched on only at the end of Build.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();
	/// <summary>
	/// These actions run after every root has woken. BuildShopRefit queues one per row to hand data
	/// to components that must be awake first.
	/// </summary>
	static readonly List<System.Action> awake = new List<System.Action>();

	/// <summary>The build's channel, a setting of the start: set on scene 1's ServerInfo before it wakes.</summary>
	public static E_Platform Platform = E_Platform.Platform_BaiDu;

	/// <summary>Builds scene N; each root wakes once all its fields are set, as a loaded scene does.</summary>
	public static void Build(int level)
	{
		// Both lists are emptied so a second Build neither reactivates nor replays the previous
		// scene's objects. A level other than 1, 2 or 3 builds nothing and activates nothing.
		roots.Clear();
		awake.Clear();
		if (level == 1) BuildUpdate();
		else if (level == 2) BuildLoading();
		else if (level == 3) BuildGame();
		// Activating a root is what runs Awake on its components and on its active children.
		// Children made with active false stay asleep even now. Roots wake in creation order; in
		// scene 3, for example, GameData wakes before the dialogs and the UI root.
		foreach (GameObject root in roots) root.SetActive(true);
		// This runs only once every root is awake, so the queued actions can rely on each
		// component's Awake having set its static instance.
		foreach (System.Action fill in awake) fill();
	}

	/// <summary>
	/// Unity throws when a tag that is not defined in the project is assigned, so "GameData" and
	/// "UI" must exist as tags.
	/// </summary>
	static GameObject Root(string name, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		// The object is made inactive before any component is added, so no Awake runs during the
		// build.
		go.SetActive(false);
		roots.Add(go);
		return go;
	}

	/// <summary>
	/// The active flag sets only this object's own state. Under a root that is still inactive, even
	/// an active node does not wake until Build switches the root on.
	/// </summary>
	static GameObject Node(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The component is returned, not the node, so callers can assign it straight into a field of
	/// the owning script.
	/// </summary>
	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Node(name, parent, active).AddComponent<T>();
	}

	// 1: the resource update screen
	static void BuildUpdate()
	{
		// The platform is assigned before activation, so ServerInfo's Awake already sees the
		// chosen channel.
		Root("ServerInfo").AddComponent<ServerInfo>().CurPlatform = Platform;
		Root("WebClient").AddComponent<Simple2D.WebClient>();
		// Scene 1 and scene 3 each call this, and each Build makes a fresh pair of dialogs.
		BuildDialogs();
		DownLoadWindow window = Root("DownLoadWindow").AddComponent<DownLoadWindow>();
		window.ProgressSpr = Add<UISprite>("Progress", window.gameObject);
		window.updateLab = Add<UILabel>("Update", window.gameObject);
		window.jinduLab = Add<UILabel>("JinDu", window.gameObject);
		window.tipsLab = Add<UILabel>("Tips", window.gameObject);
	}

	static void BuildDialogs()
	{
		CueWindow cue = Root("CueWindow").AddComponent<CueWindow>();
		cue.animator = cue.gameObject.AddComponent<Animator>();
		// The panel starts inactive, and so do the buttons and label under it, until CueWindow
		// shows it.
		cue.cueObj = Node("CuePanel", cue.gameObject, false);
		cue.groundBtn = Add<UIButton>("CueGround", cue.cueObj);
		cue.cueStr = Add<UILabel>("CueText", cue.cueObj);
		cue.okBtn = Add<UIButton>("CueOK", cue.cueObj);
		cue.cancelBtn = Add<UIButton>("CueCancel", cue.cueObj);

		SmallLoading loading = Root("SmallLoading").AddComponent<SmallLoading>();
		// Both overlays start hidden; SmallLoading holds them only by these two fields.
		loading.NetLoadingObj = Node("NetLoading", loading.gameObject, false);
		loading.FullLoadingObj = Node("FullLoading", loading.gameObject, false);
	}

	// 2: the loading screen
	static void BuildLoading()
	{
		LevelLoading loading = Root("LevelLoading").AddComponent<LevelLoading>();
		loading.TipLab = Add<UILabel>("Tip", loading.gameObject);
		// Three dots named Dot_0 to Dot_2 are made, fully transparent at first, and are appended
		// to PointSpr in that order.
		for (int i = 0; i < 3; i++)
		{
			UISprite dot = Add<UISprite>("Dot_" + i, loading.gameObject);
			dot.spriteName = "dot";
			dot.alpha = 0f;
			loading.PointSpr.Add(dot);
		}
	}

	// 3: the game's UI root and its windows
	static void BuildGame()
	{
		GameData data = Root("GameData", "GameData").AddComponent<GameData>();
		data.m_MaterialAtlas = Add<UIAtlas>("MaterialAtlas", data.gameObject);
		data.m_ClothingAtlas = Add<UIAtlas>("ClothingAtlas", data.gameObject);
		BuildDialogs();

		Base ui = Root("UI", "UI").AddComponent<Base>();
		StartWindow start = Add<StartWindow>("StartWindow", ui.gameObject);
		ui.m_StartWindow = start.gameObject;
		start.AccountBtn = Add<UIButton>("AccountBtn", start.gameObject);
		start.YouKeBtn = Add<UIButton>("YouKeBtn", start.gameObject);
		start.LockBtn = Add<UIButton>("LockBtn", start.gameObject);

		// Every public field of Base that is still null gets an inactive child named after the
		// field without its two-character prefix. For example, m_ShopRefitWindow becomes
		// "ShopRefitWindow", while m_StartWindow is skipped because it was set above. The private
		// static pInit is not a public instance field, so it is left alone. This must come before
		// the calls below, which add components to these nodes.
		foreach (System.Reflection.FieldInfo field in typeof(Base).GetFields())
		{
			if (field.GetValue(ui) == null) field.SetValue(ui, Node(field.Name.Substring(2), ui.gameObject, false));
		}
		BuildActivities(ui.m_ActivitiesWindow);
		BuildPayGem(ui);
		BuildStreetDetail(ui.m_StreetDetail);
		// The field holds the label's GameObject, not the UILabel itself.
		ui.m_StarCostWindow.AddComponent<StarCostWindow>().m_Info_Label = Add<UILabel>("StarCostInfo", ui.m_StarCostWindow).gameObject;
		BuildShopRefit(ui.m_ShopRefitWindow);
	}

	/// <summary>
	/// Both lists end with four entries matched by index. m_WindowList holds the ActivitiesEvent
	/// object first, then the inactive Tab_1 to Tab_3. m_ButtonList holds the active TabBtn_0 to
	/// TabBtn_3.
	/// </summary>
	static void BuildActivities(GameObject window)
	{
		ActivitiesWindow activities = window.AddComponent<ActivitiesWindow>();
		ActivitiesEvent events = Add<ActivitiesEvent>("ActivitiesEvent", window);
		activities.m_WindowList.Add(events.gameObject);
		for (int i = 0; i < 4; i++)
		{
			if (i > 0) activities.m_WindowList.Add(Node("Tab_" + i, window, false));
			activities.m_ButtonList.Add(Node("TabBtn_" + i, window));
		}

		events.m_Part_Obj = Node("PartList", events.gameObject);
		// Five ActivitiesInfo entries get the IDs 1 to 5 in child order.
		for (int i = 0; i < 5; i++) Add<ActivitiesInfo>("Info_" + i, events.m_Part_Obj).ActivitiesID = i + 1;

		LeiJiEvent leiji = Add<LeiJiEvent>("LeiJi", events.gameObject, false);
		leiji.backBtn = Add<UIButton>("LeiJiBack", leiji.gameObject);

		GuoGuanEvent guoguan = Add<GuoGuanEvent>("GuoGuan", events.gameObject, false);
		guoguan.girlObj = Node("Girl", guoguan.gameObject);
		// The five lists are filled in step, so index i in each one belongs to the same gift.
		// Names count from 1, so index 0 is Gift_1.
		for (int i = 0; i < 6; i++)
		{
			UIButton item = Add<UIButton>("Gift_" + (i + 1), guoguan.gameObject);
			guoguan.itemList.Add(item);
			guoguan.iconList.Add(Add<UISprite>("Icon_" + (i + 1), item.gameObject));
			guoguan.stateList.Add(Add<UISprite>("State_" + (i + 1), item.gameObject));
			guoguan.blackList.Add(Add<UISprite>("Black_" + (i + 1), item.gameObject));
			guoguan.textList.Add(Add<UILabel>("Lock_" + (i + 1), item.gameObject));
		}

		WenZhuanEvent wenzhuan = Add<WenZhuanEvent>("WenZhuan", events.gameObject, false);
		wenzhuan.TouZiBtn = Add<UIButton>("TouZiBtn", wenzhuan.gameObject);
		wenzhuan.GenLab = Add<UILabel>("Gen", wenzhuan.gameObject);
		wenzhuan.TimeLab = Add<UILabel>("Time", wenzhuan.gameObject);
		wenzhuan.curGem = Add<UILabel>("CurGem", wenzhuan.gameObject);

		// The five event panels sit at indices 0 to 4: LeiJi, GuoGuan, WenZhuan, and two empty
		// inactive objects, all starting hidden.
		events.m_WindowList.AddRange(new[] { leiji.gameObject, guoguan.gameObject, wenzhuan.gameObject,
			Node("Event_3", events.gameObject, false), Node("Event_4", events.gameObject, false) });
	}

	static void BuildPayGem(Base ui)
	{
		// "PayGem" is not a field of Base, so the reflection pass above does not create it. It is
		// made here, inactive, under the UI root.
		GameObject window = Node("PayGem", ui.gameObject, false);
		window.AddComponent<PayGemWindow>();
		// Each row reads as RMB, BaseGem, FirstRewardGem, RewardGem. For example, the row {10,
		// 100, 100, 10} makes the entry "Gem_10" with the labels Base_10, Reward_10, Total_10 and
		// Price_10.
		int[,] goods = { { 1, 10, 10, 1 }, { 10, 100, 100, 10 }, { 50, 500, 500, 50 } };
		for (int i = 0; i < goods.GetLength(0); i++)
		{
			GameObject entry = Node("Gem_" + goods[i, 0], window);
			BuyGemInfo info = entry.AddComponent<BuyGemInfo>();
			// The buy button sits on the same object as BuyGemInfo rather than on a child.
			info.BuyBtn = entry.AddComponent<UIButton>();
			info.RMB = goods[i, 0];
			info.BaseGem = goods[i, 1];
			info.FirstRewardGem = goods[i, 2];
			info.RewardGem = goods[i, 3];
			info.BaseGemLab = Add<UILabel>("Base_" + info.RMB, entry);
			info.RewardGemLab = Add<UILabel>("Reward_" + info.RMB, entry);
			info.totalGemLab = Add<UILabel>("Total_" + info.RMB, entry);
			info.RMBLab = Add<UILabel>("Price_" + info.RMB, entry);
		}
	}

	static void BuildStreetDetail(GameObject window)
	{
		StreetDetailWindow detail = window.AddComponent<StreetDetailWindow>();
		detail.m_Title_Label = Add<UILabel>("StreetTitle", window).gameObject;
		// Four rows, Goods_0 to Goods_3, are made. Each stores the GameObjects of its icon, name
		// and count and is appended to m_ElementList in order.
		for (int i = 0; i < 4; i++)
		{
			StreetDetail_Element row = Add<StreetDetail_Element>("Goods_" + i, window);
			row.m_IconObj = Add<UISprite>("GoodsIcon_" + i, row.gameObject).gameObject;
			row.m_NameLabel = Add<UILabel>("GoodsName_" + i, row.gameObject).gameObject;
			row.m_NumLabel = Add<UILabel>("GoodsNum_" + i, row.gameObject).gameObject;
			detail.m_ElementList.Add(row.gameObject);
		}
	}

	// The refit window fills its rows as it opens; here each row gets its decoration once.
	static void BuildShopRefit(GameObject window)
	{
		ShopRefit floor = new ShopRefit { nFloorID = 10001, refitInfo = new ShopHelper.ShopBeautyElementTle { name = "木纹地板", money = 800 } };
		ShopRefit carpet = new ShopRefit { nCarpetID = 11001, refitInfo = new ShopHelper.ShopBeautyElementTle { name = "红地毯", money = 5000 } };
		foreach (ShopRefit refit in new[] { floor, carpet })
		{
			GameObject row = Node(refit.nFloorID != 0 ? "Refit_Floor" : "Refit_Carpet", window);
			row.AddComponent<ShopRefit_Element>().m_InfoLabel = Add<UILabel>(row.name + "_Info", row).gameObject;
			row.AddComponent<ShopRefit_Element_Event>().m_Root = row;
			// Each iteration declares its own refit and row, so each queued action keeps the data
			// of its own row. Unity does not deliver SendMessage to inactive objects, so the
			// window is switched on, which also wakes the row's components, before the message is
			// sent. It is switched off again afterwards to keep its hidden state.
			awake.Add(() =>
			{
				window.SetActive(true);
				row.SendMessage("SetRefitData", refit);
				window.SetActive(false);
			});
		}
	}
}
