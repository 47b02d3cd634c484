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
		managers.SetActive(false);
		Add<GameManager>(managers, "GameManager").gameObject.tag = "GameManager";
		SoundManager sound = Add<SoundManager>(managers, "SoundManager");
		sound.gameObject.AddComponent<AudioSource>();
		sound.inGameLoopAudioSource = sound.gameObject.AddComponent<AudioSource>();
		sound.isMultipleSounds = true;
		foreach (FieldInfo clip in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			clip.SetValue(sound, new AudioClip(clip.Name));
		GameNavigationController navigation = Add<GameNavigationController>(managers, "GameNavigationController");
		Add<InAppPurchases>(managers, "InAppPurchases");
		Add<EmitShineParticles>(managers, "ShineParticles").gameObject.AddComponent<ParticleEmitter>();

		prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		characterArt = new[] { Art("Coco", 400, 580), Art("Daisy", 400, 580), Art("Cleo", 400, 580) };
		navigation.panelPrefabs = new[] { MainMenu() };
		managers.SetActive(true);
	}

	static GameObject MainMenu()
	{
		MainMenuPanel menu = Panel<MainMenuPanel>(State.MainMenu);
		menu.soundOn = Node(menu.gameObject, "SoundOn");
		menu.soundOff = Node(menu.gameObject, "SoundOff");
		return menu.gameObject;
	}

	/// <summary>The press and release handlers that the scene wires to each spa tool: On{name}Pressed, On{name}Released.</summary>
	public static string PressHandler(GameObject tool)
	{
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

	static T Panel<T>(State state) where T : Component { return Add<T>(prefabs, state.ToString()); }

	static T Add<T>(GameObject parent, string name) where T : Component { return Node(parent, name).AddComponent<T>(); }

	static GameObject Node(GameObject parent, string name, bool active = true)
	{
		GameObject node = new GameObject(name);
		node.transform.parent = parent.transform;
		node.SetActive(active);
		return node;
	}

	static Texture Art(string name, int width = 100, int height = 100) { return new Texture(name, width, height); }
}
