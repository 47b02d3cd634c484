/*
 * Builds in code every object the game reads at run time. Build fills an inactive Managers object
 * with the managers, then an inactive Prefabs root with one panel for each game state, and
 * activates Managers last, so the managers wake only once their fields and the prefab list are
 * set. The small helpers build on one another: Node makes a child, Add puts a component on it,
 * Picture makes a UITexture sized to its art, and Panel and Tool use these to make panels and spa
 * tools. The panel builders then wire each panel script's public fields. Game asks PressHandler
 * which press messages a spa tool takes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using State = GameNavigationController.GameState;

/// <summary>
/// The scene that the Unity project would hold, built in code: the managers, and one prefab a panel
/// with the children and Inspector references that its script reads.
/// </summary>
public static class Scene
{
	static GameObject prefabs;
	static Texture[] characterArt;

	public static void Build()
	{
		GameObject managers = new GameObject("Managers");
		// Kept inactive while components are added and wired; in Unity, Awake of a component on an
		// inactive object waits until that object is activated at the end of Build.
		managers.SetActive(false);
		Add<GameManager>(managers, "GameManager").gameObject.tag = "GameManager";
		SoundManager sound = Add<SoundManager>(managers, "SoundManager");
		sound.gameObject.AddComponent<AudioSource>();
		// The second AudioSource becomes the in-game loop source; the first stays a separate
		// source on the same object.
		sound.inGameLoopAudioSource = sound.gameObject.AddComponent<AudioSource>();
		sound.isMultipleSounds = true;
		// Every public AudioClip field of SoundManager gets a clip named after the field, so each
		// printed sound shows which field played.
		foreach (FieldInfo clip in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			clip.SetValue(sound, new AudioClip(clip.Name));
		GameNavigationController navigation = Add<GameNavigationController>(managers, "GameNavigationController");
		Add<InAppPurchases>(managers, "InAppPurchases");
		// EmitTheParticles reads a ParticleEmitter from its own object, so one is added here.
		Add<EmitShineParticles>(managers, "ShineParticles").gameObject.AddComponent<ParticleEmitter>();

		prefabs = new GameObject("Prefabs");
		// The Prefabs root stays inactive: panels under it are templates that
		// GameNavigationController copies, and their scripts don't run here.
		prefabs.SetActive(false);
		// Made before any panel builder, since the selection, store, spa, make-over and photo
		// panels all read this array.
		characterArt = new[] { Art("Coco", 400, 580), Art("Daisy", 400, 580), Art("Cleo", 400, 580) };
		// The order must follow GameState, since PushPanel indexes this array by (int)state, from
		// MainMenu at 0 to StoreCongratzPopup at 11.
		navigation.panelPrefabs = new[] { MainMenu(), Panel<PrivacyPolicyPanel>(State.PrivacyPolicy).gameObject,
			Panel<DailyBonusPopup>(State.DailyBonusPopup).gameObject, RateUs(), Store(), Selection(), Spa(), MakeOver(),
			FinalPhoto(), WatchVideo(), Congratz(), Fading(Panel<StoreCongratzPopup>(State.StoreCongratzPopup).gameObject) };
		managers.SetActive(true);
	}

	static GameObject MainMenu()
	{
		MainMenuPanel menu = Panel<MainMenuPanel>(State.MainMenu);
		menu.soundOn = Node(menu.gameObject, "SoundOn");
		menu.soundOff = Node(menu.gameObject, "SoundOff");
		return menu.gameObject;
	}

	static GameObject RateUs()
	{
		RateScript rate = Panel<RateScript>(State.RateUsPanel);
		rate.emptyStar = Art("emptyStar");
		rate.fullStar = Art("fullStar");
		rate.starsRoot = Node(rate.gameObject, "Stars");
		// Stars are named "1" to "5" under Stars, and all show the empty star at first.
		for (int star = 1; star <= 5; star++)
			Picture(rate.starsRoot, star.ToString(), rate.emptyStar);
		return rate.gameObject;
	}

	static GameObject Store()
	{
		StorePanel store = Panel<StorePanel>(State.Store);
		// One item texture and one watch-video button; the Buy and WatchVideo pictures carry a
		// UIButton, so Game can report them as disabled.
		store.itemsTextures = new[] { characterArt[1] };
		store.watchVideoButtons = new[] { Picture(store.gameObject, "WatchVideo", Art("watchVideoButton")) };
		store.watchVideoButtons[0].gameObject.AddComponent<UIButton>();
		store.buyButton = Picture(store.gameObject, "Buy", Art("buyButton")).gameObject.AddComponent<UIButton>();
		store.watchButtonGreyed = Art("watchVideoButtonGreyed");
		store.buyButtonGreyed = Art("buyButtonGreyed");
		return store.gameObject;
	}

	static GameObject Selection()
	{
		SelectionScreenPanel selection = Panel<SelectionScreenPanel>(State.SelectionScene);
		GameObject characters = Node(selection.gameObject, "Characters");
		// Each character is a locked item named by its index, with its Lock overlay as child 0.
		selection.charactersInGrid = characterArt.Select((art, i) => Locked(characters, i.ToString(), art)).ToArray();
		return selection.gameObject;
	}

	static GameObject WatchVideo()
	{
		WatchVideoPopUp popup = Panel<WatchVideoPopUp>(State.WatchVideoPopUp);
		// Plain nodes with no UIButton, so a tap on them is never refused as disabled.
		Node(popup.gameObject, "Watch");
		Node(popup.gameObject, "Close");
		return popup.gameObject;
	}

	static GameObject Congratz()
	{
		CongratzPopup popup = Panel<CongratzPopup>(State.CongratzPopup);
		// No art, so the picture keeps the default 100x100 size.
		popup.imageHolder = Picture(popup.gameObject, "Image", null);
		popup.imageName = Add<UILabel>(popup.gameObject, "Name");
		return Fading(popup.gameObject);
	}

	/// <summary>A popup root that fades out over a second when its TweenAlpha is played.</summary>
	static GameObject Fading(GameObject popup)
	{
		// TweenAlpha samples through GetComponent<UIWidget>, so the root needs a widget; the tween
		// stays disabled until something plays it.
		popup.AddComponent<UITexture>();
		popup.AddComponent<TweenAlpha>().enabled = false;
		return popup;
	}

	/// <summary>The spa: the face and its targets, and the tools on the table, each handing on to the next.</summary>
	static GameObject Spa()
	{
		SpaPanel spa = Panel<SpaPanel>(State.SpaPanel);
		GameObject panel = spa.gameObject;
		spa.characters = Characters(panel);
		UITexture progress = Picture(panel, "Progress", Art("progressBar"));
		// Starts empty, so Show prints fill=0.
		progress.fillAmount = 0;
		// The Face node is the target tagged Soap.
		GameObject face = Target(Node(panel, "Face"), "Soap");
		UITexture oldMask = Picture(panel, "OldMask", Art("oldMask"));
		UITexture dirt = Picture(panel, "Dirt", Art("dirt"));
		// Foam, drops and face mask start fully transparent (alpha 0), so Show prints alpha=0 for
		// them.
		UITexture foam = Faded(Picture(panel, "Foam", Art("foam")));
		UITexture drops = Faded(Picture(panel, "Drops", Art("waterDrops")));
		Target(drops.gameObject, "WaterDrops");
		for (int i = 1; i <= 5; i++)
			Target(Picture(panel, "Pimple" + i, Art("pimple")).gameObject, "Pimple");
		UITexture faceMask = Faded(Picture(panel, "FaceMask", Art("faceMask")));
		Target(faceMask.gameObject, "FaceMask");
		// Five hairs tagged EyeBrow, each with a Rigidbody as well as a collider.
		GameObject[] hairs = Enumerable.Range(1, 5).Select(i => Target(Picture(panel, "Hair" + i, Art("hair")).gameObject, "EyeBrow")).ToArray();
		foreach (GameObject hair in hairs)
			hair.AddComponent<Rigidbody>();

		// Positions are local to the panel; Towel and Mask start inactive, the other tools active.
		SoapFoam soap = Tool<SoapFoam>(panel, "Soap", new Vector2(-300, 200));
		Shower shower = Tool<Shower>(panel, "Shower", new Vector2(-300, 0));
		Towel towel = Tool<Towel>(panel, "Towel", new Vector2(600, 0), false);
		Pimple pimple = Tool<Pimple>(panel, "Pimple", new Vector2(600, -200));
		MaskDrop mask = Tool<MaskDrop>(panel, "Mask", new Vector2(300, 200), false);
		Plucker plucker = Tool<Plucker>(panel, "Plucker", new Vector2(-300, -200));
		// Shower, pimple and plucker start with their colliders off, so Game refuses to drag them
		// until the colliders are switched back on.
		spa.screenObjects = new Component[] { shower, pimple, plucker }.Select(tool => tool.GetComponent<UITexture>()).ToArray();
		foreach (UITexture greyed in spa.screenObjects)
			greyed.GetComponent<Collider>().enabled = false;

		soap.soapFoam = foam;
		// Every tableObjects array holds four objects and starts with its own tool; for soap,
		// shower and towel the last two are both the next tool, the pimple's are the towel and the
		// mask, and the mask's are the plucker twice, then the hidden PluckerGesture node.
		soap.tableObjects = new[] { soap.gameObject, soap.gameObject, shower.gameObject, shower.gameObject };
		soap.soapParent = soap.gameObject;
		soap.gesture = Node(panel, "SoapGesture");
		soap.showerGesture = Node(panel, "ShowerGesture", false);
		soap.soapBubbles = Node(soap.gameObject, "Bubbles").AddComponent<EllipsoidParticleEmitter>();
		soap.progressFiller = progress;

		// The shower shares the soap's hidden ShowerGesture node and the one progress bar that
		// every tool fills.
		shower.gesture = soap.showerGesture;
		shower.showerDrops = drops;
		shower.faceMask = oldMask;
		shower.dirt = dirt;
		shower.showerParent = shower.gameObject;
		shower.showerParticals = Node(shower.gameObject, "Water").AddComponent<ParticleEmitter>();
		shower.progressFiller = progress;
		shower.tableObjects = new[] { shower.gameObject, shower.gameObject, towel.gameObject, towel.gameObject };

		// The towel slides in when the shower is done (and calls Towel.OnTweenFinished), and slides
		// out when the pimples are done.
		Slide(towel.gameObject, new Vector2(600, 0), new Vector2(300, 0), false).callWhenFinished = "OnTweenFinished";
		// Both towel slides start disabled; this second one has no callWhenFinished, so finishing
		// it calls nothing.
		Slide(towel.gameObject, new Vector2(300, 0), new Vector2(600, 0), false);
		towel.gesture = Node(towel.gameObject, "TowelGesture");
		towel.pimplegesture = Node(panel, "PimpleGesture", false);
		towel.towelParent = towel.gameObject;
		// towelOnScreen is 300x200, while towelOnTable is the towel's own 100x100 picture.
		towel.towelOnScreen = Art("towelOnScreen", 300, 200);
		towel.towelOnTable = towel.GetComponent<UITexture>().mainTexture;
		towel.showerDrops = drops;
		towel.progressFiller = progress;
		towel.tableObjects = new[] { towel.gameObject, towel.gameObject, pimple.gameObject, pimple.gameObject };

		// The pimple tool slides onto the table as the spa opens and then calls Pimple.OnTweenFinished.
		Slide(pimple.gameObject, new Vector2(600, -200), new Vector2(300, -200), true).callWhenFinished = "OnTweenFinished";
		pimple.gesture = towel.pimplegesture;
		pimple.pimpleParent = pimple.gameObject;
		pimple.progressFiller = progress;
		pimple.tableObjects = new[] { pimple.gameObject, pimple.gameObject, towel.gameObject, mask.gameObject };

		mask.gesture = Node(mask.gameObject, "MaskGesture");
		mask.faceMask = faceMask;
		// The plucker's gesture is this same hidden node, read back from the mask's array.
		mask.tableObjects = new[] { mask.gameObject, plucker.gameObject, plucker.gameObject, Node(panel, "PluckerGesture", false) };

		plucker.tweezer = Picture(plucker.gameObject, "Tweezer", Art("tweezer")).gameObject;
		plucker.gesture = mask.tableObjects[3];
		plucker.pluckerContainer = plucker.gameObject;
		plucker.hair = hairs;
		// Records the place that Tool gave the plucker, (-300, -200).
		plucker.initialPos = plucker.transform.localPosition;
		plucker.nextButton = Node(panel, "Next", false);
		plucker.progressFiller = progress;
		// The towel and pimple tools start with ToolController disabled; the other tools keep it
		// enabled.
		foreach (GameObject waiting in new[] { towel.gameObject, pimple.gameObject })
			waiting.GetComponent<ToolController>().enabled = false;
		return panel;
	}

	static GameObject MakeOver()
	{
		MakeOverPanel makeOver = Panel<MakeOverPanel>(State.MakeoverPanel);
		GameObject panel = makeOver.gameObject;
		makeOver.characters = Characters(panel);
		Look(makeOver);
		GameObject buttons = Node(panel, "Buttons"), grids = Node(panel, "Grids");
		// In the order of the indices that OnMainButtonClicked shows.
		string[] categories = { "Blushon", "Earings", "EyeBrows", "EyeShadows", "Hairs", "Lens", "Lipstick", "Necklace", "EyeLashes" };
		makeOver.sideGrids = categories.Select(category =>
		{
			Node(buttons, category);
			GameObject grid = Node(grids, category, false);
			// Eight locked items for each category, named "0" to "7", with art named like Hairs3.
			for (int i = 0; i < 8; i++)
				Locked(grid, i.ToString(), Art(category + i));
			return grid;
		}).ToArray();
		// items[k] lists the children of grid k in creation order, so item i is the node named i.
		GameObject[][] items = makeOver.sideGrids.Select(grid => grid.transform.Cast<Transform>().Select(t => t.gameObject).ToArray()).ToArray();
		// Assigned by index into categories, so reordering that array moves items between these
		// fields.
		makeOver.blushonInGrid = items[0];
		makeOver.earRingsInGrid = items[1];
		makeOver.eyeBrowsInGrid = items[2];
		makeOver.mascaraInGrid = items[3];
		makeOver.hairsInGrid = items[4];
		makeOver.lensInGrid = items[5];
		makeOver.lipsInGrid = items[6];
		makeOver.necklaceInGrid = items[7];
		makeOver.eyeLashesInGrid = items[8];
		Node(panel, "BlushonDelete");
		Node(panel, "MascaraDelete");
		return panel;
	}

	static GameObject FinalPhoto()
	{
		FinalPhotoPanel photo = Panel<FinalPhotoPanel>(State.FinalPhotoPanel);
		photo.characters = Characters(photo.gameObject);
		Look(photo);
		// The lock picture shows character art 1; Two and Unlock start hidden.
		photo.lockCharacter = Picture(photo.gameObject, "Lock", characterArt[1]).gameObject;
		photo.twoCharacter = Node(photo.gameObject, "Two", false);
		photo.unlockCharacter = Node(photo.gameObject, "Unlock", false);
		return photo.gameObject;
	}

	/// <summary>The hidden characters "0" to "2" that a panel shows the chosen one of.</summary>
	static GameObject[] Characters(GameObject panel)
	{
		GameObject characters = Node(panel, "Characters");
		// Node i shows characterArt[i], so the same index picks the same character on every panel.
		return characterArt.Select((art, i) => Hidden(Picture(characters, i.ToString(), art).gameObject)).ToArray();
	}

	static GameObject Hidden(GameObject node)
	{
		node.SetActive(false);
		return node;
	}

	/// <summary>Fills every ...OnScreen texture of a make-over or photo panel with an empty layer.</summary>
	static void Look(Component panel)
	{
		// A field named xOnScreen gets an art-less child named x; every public field with that
		// ending is filled, so its type must accept a UITexture, or SetValue throws.
		foreach (FieldInfo layer in panel.GetType().GetFields().Where(f => f.Name.EndsWith("OnScreen")))
			layer.SetValue(panel, Picture(panel.gameObject, layer.Name.Replace("OnScreen", ""), null));
	}

	/// <summary>A grid item or character with its lock overlay as child 0.</summary>
	static GameObject Locked(GameObject parent, string name, Texture art)
	{
		GameObject item = Picture(parent, name, art).gameObject;
		// Added right after the picture is made, so Lock is the item's first child.
		Node(item, "Lock");
		return item;
	}

	static T Tool<T>(GameObject panel, string name, Vector2 position, bool active = true) where T : Component
	{
		// Tool art is named after the tool and is 100x100.
		GameObject tool = Picture(panel, name, Art(name)).gameObject;
		tool.transform.localPosition = position;
		tool.AddComponent<BoxCollider>();
		tool.AddComponent<UIDragObject>();
		tool.AddComponent<ToolController>();
		// Activity is set before the tool script is added, so an inactive tool's script goes onto
		// an inactive object.
		tool.SetActive(active);
		return tool.AddComponent<T>();
	}

	/// <summary>
	/// At 0.5 s duration each frame adds deltaTime/0.5 to the tween factor: a slide from x 600 to
	/// 300 is at 450 after 0.25 s and stops at 300 after 0.5 s, then calls callWhenFinished if one
	/// is set.
	/// </summary>
	static TweenPosition Slide(GameObject tool, Vector2 from, Vector2 to, bool playing)
	{
		TweenPosition slide = tool.AddComponent<TweenPosition>();
		slide.from = from;
		slide.to = to;
		slide.duration = 0.5f;
		slide.eventReceiver = tool;
		slide.enabled = playing;
		return slide;
	}

	static GameObject Target(GameObject target, string tag)
	{
		// A tag and an enabled BoxCollider are what Game's drag checks for contact.
		target.tag = tag;
		target.AddComponent<BoxCollider>();
		return target;
	}

	static UITexture Faded(UITexture texture)
	{
		texture.alpha = 0;
		return texture;
	}

	static UITexture Picture(GameObject parent, string name, Texture art)
	{
		// MakePixelPerfect takes the art's size, or keeps 100x100 when the art is null.
		UITexture picture = Add<UITexture>(parent, name);
		picture.mainTexture = art;
		picture.MakePixelPerfect();
		return picture;
	}

	/// <summary>The press and release handlers that the scene wires to each spa tool: On{name}Pressed, On{name}Released.</summary>
	public static string PressHandler(GameObject tool)
	{
		// Checked in this order; a MaskDrop or any other tool gives null, so Game sends no pressed
		// or released message for the mask.
		if (tool.GetComponent<SoapFoam>() != null)
			return "Soap";
		if (tool.GetComponent<Shower>() != null)
			return "Shower";
		if (tool.GetComponent<Towel>() != null)
			return "Towel";
		if (tool.GetComponent<Pimple>() != null)
			return "Pimple";
		return tool.GetComponent<Plucker>() != null ? "Plucker" : null;
	}

	/// <summary>
	/// The prefab is named after its state, e.g. State.Store gives "Store", the name Game prints in
	/// the panels line.
	/// </summary>
	static T Panel<T>(State state) where T : Component { return Add<T>(prefabs, state.ToString()); }

	static T Add<T>(GameObject parent, string name) where T : Component { return Node(parent, name).AddComponent<T>(); }

	static GameObject Node(GameObject parent, string name, bool active = true)
	{
		GameObject node = new GameObject(name);
		node.transform.parent = parent.transform;
		// Active by default; builders pass false for nodes that a script shows later.
		node.SetActive(active);
		return node;
	}

	/// <summary>
	/// Defaults to 100x100 when no size is given.
	/// </summary>
	static Texture Art(string name, int width = 100, int height = 100) { return new Texture(name, width, height); }
}
