using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A stack of panels. Each push is a fresh instance of that state's prefab, so its Start runs on
/// every visit.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController> {

	public enum GameState {
		MainMenu,
		PrivacyPolicy,
		DailyBonusPopup,
		RateUsPanel,
		Store,
		SelectionScene,
		SpaPanel,
		MakeoverPanel,
		FinalPhotoPanel,
		WatchVideoPopUp,
		CongratzPopup,
		StoreCongratzPopup
	}

	// One prefab a state, in the order of GameState.
	public	GameObject[]		panelPrefabs;

	private	List<GameState>		states = new List<GameState>();
	private	List<GameObject>	panels = new List<GameObject>();

	void Start ()
	{
		PushPanel(GameState.MainMenu);
	}

	public void PushPanel(GameState state)
	{
		GameObject panel = Instantiate(panelPrefabs[(int)state]);
		panel.transform.parent = transform;
		states.Add(state);
		panels.Add(panel);
	}

	public void PopMenu()
	{
		Destroy(panels[panels.Count - 1]);
		panels.RemoveAt(panels.Count - 1);
		states.RemoveAt(states.Count - 1);
	}

	public void PopMenuToState(GameState state)
	{
		while(states.Count > 0 && states[states.Count - 1] != state)
		{
			PopMenu();
		}
	}
}
