/*
 * Drives the makeover screen: on start it shows the chosen character, resets the GameManager slot
 * indexes, puts that character's default hair on screen and hides the lock overlay on each
 * unlocked grid cell. Category buttons switch which side grid is visible. Each item handler looks
 * the tapped cell's name up in the matching GameManager dictionary. An unlocked item has its name
 * parsed into the slot's GameManager index and its texture loaded from Resources onto a face
 * layer; a locked one is handed to InAppPurchases and the watch-video popup is pushed. Indexes
 * written here live on the GameManager singleton, so they outlast this panel.
 */
using UnityEngine;

public class MakeOverPanel : BasePanel {

	/// <summary>
	/// Last tapped item, locked or not; it is overwritten on every selection and only read when a
	/// locked item is passed to InAppPurchases.
	/// </summary>
	private BaseItem itemsToUnlock;

	/// <summary>
	/// Indexed by GameManager.characterSelectionIndex; Start activates the chosen entry and
	/// deactivates none of the others.
	/// </summary>
	public GameObject[] characters;
	/// <summary>
	/// Index layout follows OnMainButtonClicked: 0 blush-on, 1 earrings, 2 eyebrows, 3 eye shadow,
	/// 4 hairs, 5 lens, 6 lipstick, 7 necklace, 8 eyelashes, so at least nine entries are needed.
	/// </summary>
	public GameObject[] sideGrids;

	/// <summary>
	/// Layers drawn over the character; each selection handler replaces one layer's mainTexture,
	/// and OnDeleteButtonClicked can set two of them back to null.
	/// </summary>
	public UITexture lipsOnScreen;
	public UITexture blushonOnScreen;
	public UITexture mascaraOnScreen;
	public UITexture eyeLashesOnScreen;
	public UITexture earRingsOnScreen;
	public UITexture eyeBrowOnScreen;
	public UITexture hairsOnScreen;
	public UITexture lensOnScreen;
	public UITexture lipStickOnScreen;
	public UITexture necklaceOnScreen;


	/// <summary>
	/// Item cells per category, in the same order as their dictionary's keys; each cell's first
	/// child is its lock overlay, which the Initialize methods hide for unlocked items.
	/// </summary>
	public GameObject[] lipsInGrid;
	public GameObject[] blushonInGrid;
	public GameObject[] mascaraInGrid;
	public GameObject[] earRingsInGrid;
	public GameObject[] eyeBrowsInGrid;
	public GameObject[] hairsInGrid;
	public GameObject[] lensInGrid;
	public GameObject[] lipstickInGrid;
	public GameObject[] necklaceInGrid;
	public GameObject[] eyeLashesInGrid;


	void Start () {

		// Throws if characterSelectionIndex is outside the characters array; SelectionScreenPanel
		// sets that index from the tapped cell's name.
		characters[GameManager.Instance.characterSelectionIndex].SetActive(true);

		// Every visit starts from the same slot values, so choices from an earlier visit are
		// dropped; hairsIndex is set separately below because it depends on the character.
		GameManager.Instance.blushonIndex = 20;
		GameManager.Instance.earRingsIndex = 20;
		GameManager.Instance.eyeBrowsIndex = 0;
		GameManager.Instance.eyeLashesIndex = 0;
		GameManager.Instance.eyeShadowsIndex = 20;
		GameManager.Instance.lensIndex = 0;
		GameManager.Instance.lipStickIndex = 0;
		GameManager.Instance.necklaceIndex = 20;

		// Each of the three characters starts with the hair of the same number, e.g. character 2
		// loads Hairs/2 and sets hairsIndex to 2; for any other index the hair layer and
		// hairsIndex are left as they were.
		if(GameManager.Instance.characterSelectionIndex == 0)
		{
			hairsOnScreen.mainTexture = Resources.Load("Hairs/" + 0) as Texture;
			GameManager.Instance.hairsIndex = 0;
		}
		else if(GameManager.Instance.characterSelectionIndex == 1)
		{
			hairsOnScreen.mainTexture = Resources.Load("Hairs/" + 1) as Texture;
			GameManager.Instance.hairsIndex = 1;
		}
		else if(GameManager.Instance.characterSelectionIndex == 2)
		{
			hairsOnScreen.mainTexture = Resources.Load("Hairs/" + 2) as Texture;
			GameManager.Instance.hairsIndex = 2;
		}

		GoogleAnalytics.LogScreenView("Makeover Screen");

		// Hide lock overlays for items already unlocked, reading the dictionaries as they stand
		// when the panel starts.
		InitializeBlushonArray();
		InitializeEarRingsArray();
		InitializeLipsArray();
		InitializeHairsArray();
		InitializeLensArray();
		InitializeEyeBrowArray();
		InitializeMascaraArray();
		InitializeNecklaceArray();
		InitializeeyeLashesArray();

		// The blush-on grid is shown first; OnMainButtonClicked hides it when another category is
		// picked.
		sideGrids[0].SetActive(true);
	}
	
	void Update () {
	
	}

	public void OnMainButtonClicked(GameObject mainButtonObj)
	{
		SoundManager.Instance.PlayButtonClickSound();
		// Hide every grid first so only one stays visible; a button name matching none of the
		// cases leaves all grids hidden.
		for(int i = 0 ; i < sideGrids.Length ; i++)
		{
			sideGrids[i].SetActive(false);
		}

		// Names are compared exactly, including the spellings Earings and EyeShadows; EyeLashes
		// maps to grid 8, out of order with the rest.
		if(mainButtonObj.name == "Blushon")
			sideGrids[0].SetActive(true);
		else if(mainButtonObj.name == "Earings")
			sideGrids[1].SetActive(true);
		else if(mainButtonObj.name == "EyeBrows")
			sideGrids[2].SetActive(true);
		else if(mainButtonObj.name == "EyeLashes")
			sideGrids[8].SetActive(true);
		else if(mainButtonObj.name == "EyeShadows")
			sideGrids[3].SetActive(true);
		else if(mainButtonObj.name == "Hairs")
			sideGrids[4].SetActive(true);
		else if(mainButtonObj.name == "Lens")
			sideGrids[5].SetActive(true);
		else if(mainButtonObj.name == "Lipstick")
			sideGrids[6].SetActive(true);
		else if(mainButtonObj.name == "Necklace")
			sideGrids[7].SetActive(true);

	}

	/// <summary>
	/// The cell's name is both the dictionary key and the number parsed into the index, e.g. a cell
	/// named 3 looks up key "3", sets blushonIndex to 3 and loads Blushon/3. A name missing from
	/// the dictionary throws before the sound plays, and a non-numeric name throws at int.Parse.
	/// </summary>
	public void OnBlushonSelectionClicked(GameObject blushonObject)
	{
		itemsToUnlock = GameManager.Instance.blushonDictionary[blushonObject.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.blushonDictionary[blushonObject.name].isLocked == false) {
			GameManager.Instance.blushonIndex = int.Parse(blushonObject.name);
			blushonOnScreen.mainTexture = Resources.Load ("Blushon/" + blushonObject.name) as Texture;
		} else {
			// Locked branch: the item, the label and the cell's own thumbnail are stored on
			// InAppPurchases, then the watch-video popup is pushed; nothing on the face changes.
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Blushon";
			InAppPurchases.Instance.itemToUnlockTexture = blushonObject.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}

	}

	/// <summary>
	/// Same flow as blush-on, using the earrings dictionary, the Earings folder and label, and
	/// earRingsIndex.
	/// </summary>
	public void OnEaringSelectionClicked(GameObject earRingObject)
	{
		itemsToUnlock = GameManager.Instance.earRingsDictionary[earRingObject.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.earRingsDictionary[earRingObject.name].isLocked == false) {
			GameManager.Instance.earRingsIndex = int.Parse(earRingObject.name);
			earRingsOnScreen.mainTexture = Resources.Load ("Earings/" + earRingObject.name) as Texture;
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Earings";
			InAppPurchases.Instance.itemToUnlockTexture = earRingObject.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	/// <summary>
	/// Same flow; the resource folder and label both contain a space, Eye Brows.
	/// </summary>
	public void OnEyeBrowSelectionClicked(GameObject eyeBrowObject)
	{
		itemsToUnlock = GameManager.Instance.eyeBrowDictionary[eyeBrowObject.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.eyeBrowDictionary[eyeBrowObject.name].isLocked == false) {
			GameManager.Instance.eyeBrowsIndex = int.Parse(eyeBrowObject.name);
			eyeBrowOnScreen.mainTexture = Resources.Load ("Eye Brows/" + eyeBrowObject.name) as Texture;
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Eye Brows";
			InAppPurchases.Instance.itemToUnlockTexture = eyeBrowObject.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}


	/// <summary>
	/// Same flow for eyelashes, loading from the Eye Lashes folder.
	/// </summary>
	public void OnEyeLashesSelectionClicked(GameObject eyeLashesObject)
	{
		itemsToUnlock = GameManager.Instance.eyeLashesDictionary[eyeLashesObject.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.eyeLashesDictionary[eyeLashesObject.name].isLocked == false) {
			GameManager.Instance.eyeLashesIndex = int.Parse(eyeLashesObject.name);
			eyeLashesOnScreen.mainTexture = Resources.Load ("Eye Lashes/" + eyeLashesObject.name) as Texture;
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Eye Lashes";
			InAppPurchases.Instance.itemToUnlockTexture = eyeLashesObject.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}
	
	
	/// <summary>
	/// Mascara cells feed the eye-shadow slot: the pick is stored in eyeShadowsIndex and loaded
	/// from the Eye Shadow folder onto mascaraOnScreen.
	/// </summary>
	public void OnMascaraSelectionClicked(GameObject mascaraObject)
	{
		itemsToUnlock = GameManager.Instance.mascaraDictionary[mascaraObject.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.mascaraDictionary[mascaraObject.name].isLocked == false) {
			GameManager.Instance.eyeShadowsIndex = int.Parse(mascaraObject.name);
			mascaraOnScreen.mainTexture = Resources.Load ("Eye Shadow/" + mascaraObject.name) as Texture;
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Eye Shadow";
			InAppPurchases.Instance.itemToUnlockTexture = mascaraObject.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	/// <summary>
	/// A hair pick replaces the default hair loaded in Start and overwrites hairsIndex.
	/// </summary>
	public void OnHairsSelectionClicked(GameObject hairsObject)
	{
		itemsToUnlock = GameManager.Instance.hairsDictionary[hairsObject.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.hairsDictionary[hairsObject.name].isLocked == false) {
			GameManager.Instance.hairsIndex = int.Parse(hairsObject.name);
			hairsOnScreen.mainTexture = Resources.Load ("Hairs/" + hairsObject.name) as Texture;
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Hairs";
			InAppPurchases.Instance.itemToUnlockTexture = hairsObject.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	/// <summary>
	/// Same flow for lenses, loading from the Lens folder into lensIndex.
	/// </summary>
	public void OnLensSelectionClicked(GameObject lensObject)
	{
		itemsToUnlock = GameManager.Instance.lensDictionary[lensObject.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.lensDictionary[lensObject.name].isLocked == false) {
			GameManager.Instance.lensIndex = int.Parse(lensObject.name);
			lensOnScreen.mainTexture = Resources.Load ("Lens/" + lensObject.name) as Texture;
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Lens";
			InAppPurchases.Instance.itemToUnlockTexture = lensObject.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	/// <summary>
	/// Lips cells set lipStickIndex and load from the Lipstick folder onto lipsOnScreen.
	/// </summary>
	public void OnLipsSelectionClicked(GameObject lipsObject)
	{
		itemsToUnlock = GameManager.Instance.lipsDictionary[lipsObject.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.lipsDictionary[lipsObject.name].isLocked == false) {
			GameManager.Instance.lipStickIndex = int.Parse(lipsObject.name);
			lipsOnScreen.mainTexture = Resources.Load ("Lipstick/" + lipsObject.name) as Texture;
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Lipstick";
			InAppPurchases.Instance.itemToUnlockTexture = lipsObject.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
		
	}

	/// <summary>
	/// Same flow for necklaces, loading from the Necklace folder into necklaceIndex.
	/// </summary>
	public void OnNecklaceSelectionClicked(GameObject necklaceObject)
	{
		itemsToUnlock = GameManager.Instance.necklaceDictionary[necklaceObject.name];
		SoundManager.Instance.PlayTapButtonSound();
		if (GameManager.Instance.necklaceDictionary[necklaceObject.name].isLocked == false) {
			GameManager.Instance.necklaceIndex = int.Parse(necklaceObject.name);
			necklaceOnScreen.mainTexture = Resources.Load ("Necklace/" + necklaceObject.name) as Texture;
		} else {
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
			InAppPurchases.Instance.itemToUnlockText = "Necklace";
			InAppPurchases.Instance.itemToUnlockTexture = necklaceObject.gameObject.GetComponent<UITexture>().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	/// <summary>
	/// Only the blush-on and mascara layers can be cleared; the texture becomes null but the
	/// matching GameManager index keeps its last value, and any other button name does nothing.
	/// Unlike the other handlers, no sound is played.
	/// </summary>
	public void OnDeleteButtonClicked(GameObject deleteButton)
	{
		if(deleteButton.name== "BlushonDelete")
		{
			blushonOnScreen.mainTexture = null;
		}
		else if(deleteButton.name == "MascaraDelete")
		{
			mascaraOnScreen.mainTexture = null;
		}
	}

	/// <summary>
	/// Plays the click sound and the shine effect only; leaving the screen is OnNextButtonClicked's
	/// job.
	/// </summary>
	public void OnDoneButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		EmitShineParticles.Instance.EmitTheParticles();
	}

	void ShowAd()
	{
	}

	/// <summary>
	/// Walks the keys in the dictionary's enumeration order and uses a running count as the grid
	/// slot, so the nth key controls the nth cell; for keys 0, 1, 2 with only 1 unlocked, only cell
	/// 1's overlay is hidden. Locked entries are not touched, so an overlay hidden earlier stays
	/// hidden. A dictionary with more entries than the grid throws IndexOutOfRangeException.
	/// </summary>
	public void InitializeBlushonArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.blushonDictionary.Keys) 
		{
			if(GameManager.Instance.blushonDictionary[key].isLocked == false)
			{
				blushonInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}

	/// <summary>
	/// Same key-order walk as InitializeBlushonArray, over the earrings dictionary and grid.
	/// </summary>
	public void InitializeEarRingsArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.earRingsDictionary.Keys) 
		{
			if(GameManager.Instance.earRingsDictionary[key].isLocked == false)
			{
				earRingsInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}
	
	/// <summary>
	/// Same key-order walk, over the eyebrow dictionary and grid.
	/// </summary>
	public void InitializeEyeBrowArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.eyeBrowDictionary.Keys) 
		{
			if(GameManager.Instance.eyeBrowDictionary[key].isLocked == false)
			{
				eyeBrowsInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}
	
	/// <summary>
	/// Same key-order walk, over the mascara dictionary and grid.
	/// </summary>
	public void InitializeMascaraArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.mascaraDictionary.Keys) 
		{
			if(GameManager.Instance.mascaraDictionary[key].isLocked == false)
			{
				mascaraInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}

	/// <summary>
	/// Same key-order walk, over the hair dictionary and grid.
	/// </summary>
	public void InitializeHairsArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.hairsDictionary.Keys) 
		{
			if(GameManager.Instance.hairsDictionary[key].isLocked == false)
			{
				hairsInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}

	/// <summary>
	/// Same key-order walk, over the lens dictionary and grid.
	/// </summary>
	public void InitializeLensArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.lensDictionary.Keys) 
		{
			if(GameManager.Instance.lensDictionary[key].isLocked == false)
			{
				lensInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}

	/// <summary>
	/// Same key-order walk, over the lips dictionary and grid.
	/// </summary>
	public void InitializeLipsArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.lipsDictionary.Keys) 
		{
			if(GameManager.Instance.lipsDictionary[key].isLocked == false)
			{
				lipsInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}

	/// <summary>
	/// Same key-order walk, over the necklace dictionary and grid.
	/// </summary>
	public void InitializeNecklaceArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.necklaceDictionary.Keys) 
		{
			if(GameManager.Instance.necklaceDictionary[key].isLocked == false)
			{
				necklaceInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}

	/// <summary>
	/// Same key-order walk, over the eyelash dictionary and grid.
	/// </summary>
	public void InitializeeyeLashesArray()
	{
		int count = 0;
		foreach (string key in GameManager.Instance.eyeLashesDictionary.Keys) 
		{
			if(GameManager.Instance.eyeLashesDictionary[key].isLocked == false)
			{
				eyeLashesInGrid[count].transform.GetChild(0).gameObject.SetActive(false);
			}
			count++;
		}
	}

	/// <summary>
	/// Refreshes every category's lock overlays from the current dictionary state, then plays the
	/// shine effect.
	/// </summary>
	private void UpdateUIChanges()
	{
		InitializeBlushonArray();
		InitializeEarRingsArray();
		InitializeLipsArray();
		InitializeHairsArray();
		InitializeLensArray();
		InitializeEyeBrowArray();
		InitializeMascaraArray();
		InitializeNecklaceArray();
		InitializeeyeLashesArray();	
		EmitShineParticles.Instance.EmitTheParticles();
	}

	/// <summary>
	/// Opens the final photo panel; the chosen indexes remain on GameManager.
	/// </summary>
	public void OnNextButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalPhotoPanel);
	}
}
