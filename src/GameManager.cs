/*
 * Persistent singleton holding the current selections: the chosen character index, the
 * per-category look indices that FinalPhotoPanel reads, pause flags, and the item dictionaries
 * that DataProvider supplies in Awake. Pausing works through Time.timeScale, and More Apps is
 * shown only when Chartboost reports it has some.
 */
using UnityEngine;
using System.Collections.Generic;
using ChartboostSDK;

public class GameManager : Singleton<GameManager> {

	public	Player			player;

	public	bool			onUnlockCharacterClicked;
	public	int				characterSelectionIndex;

	public	int				pimpleCounter;

	public	int				blushonIndex;
	public	int				earRingsIndex;
	public	int				eyeBrowsIndex;
	public	int				eyeLashesIndex;
	public	int				eyeShadowsIndex;
	public	int				hairsIndex;
	public	int				lensIndex;
	public	int				lipStickIndex;
	public	int				necklaceIndex;

	public bool isPaused;
	public bool isSoundPaused; 

	public Dictionary<string, BaseItem> blushonDictionary;
	public Dictionary<string, BaseItem> earRingsDictionary;
	public Dictionary<string, BaseItem> eyeBrowDictionary;
	public Dictionary<string, BaseItem> mascaraDictionary;
	public Dictionary<string, BaseItem> hairsDictionary;
	public Dictionary<string, BaseItem> lensDictionary;
	public Dictionary<string, BaseItem> lipsDictionary;
	public Dictionary<string, BaseItem> necklaceDictionary;
	public Dictionary<string, BaseItem> eyeLashesDictionary;
	public Dictionary<string, BaseItem> characterDictionary;

	public void PauseGame()
	{
		isPaused = true;
		// A timeScale of 0 halts scaled time, so Invoke delays also stop until UnPauseGame sets it
		// back to 1.
		Time.timeScale = 0;
	}
	
	public void UnPauseGame()
	{
		isPaused = false;
		Time.timeScale = 1;
	}

	void Awake () 
	{
		// The tag count includes this object. Destroy takes effect at the end of the frame, so the
		// rest of Awake still runs on a duplicate.
		if(GameObject.FindGameObjectsWithTag("GameManager").Length > 1) 	
		{
			Destroy(gameObject);
		}
		
		else 
		{
			DontDestroyOnLoad(gameObject);
		}
		// Goes through Singleton<GameManager>.Instance rather than this, so it sets the flag on
		// whichever instance that property returns.
		Singleton<GameManager>.Instance.isSoundPaused = false;

		blushonDictionary		= DataProvider.GetBlushonDictionary();
		earRingsDictionary		= DataProvider.GetEarRingsDictionary();
		eyeBrowDictionary		= DataProvider.GetEyeBrowDictionary();
		mascaraDictionary		= DataProvider.GetMascaraDictionary();
		hairsDictionary			= DataProvider.GetHairsDictionary();		
		lensDictionary			= DataProvider.GetLensDictionary();
		lipsDictionary			= DataProvider.GetLipStickDictionary();
		necklaceDictionary		= DataProvider.GetNeckLaceDictionary();
		eyeLashesDictionary		= DataProvider.GetEyeLashesDictionary();
		characterDictionary		= DataProvider.GetCharactersDictionary();
	}
	
	public void OnDestroy () 
	{
		// applicationIsQuitting is inherited from the base class and is set only when no object
		// tagged GameManager remains.
		if(GameObject.FindGameObjectsWithTag("GameManager").Length < 1) 	
		{
			applicationIsQuitting = true;
		}

	}

	public void ShowMoreApps(){
		if (Chartboost.hasMoreApps(CBLocation.Default))
			Chartboost.showMoreApps(CBLocation.Default);
	}
}
