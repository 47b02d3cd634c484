/*
 * Describes a shop item with a currency and price; its locked flag has no field and lives in
 * PlayerPrefs under the key id + "_" + itemName.
 */
using UnityEngine;

public class BaseItem{

	public enum CurrencyType{
		Default = 0,
		XP      = 1,
		Coins   = 2,
		Gems    = 3
	}

	public string id;
	public string itemName;
	public bool isLocked{
		get { return( PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0); }
		set { 
			// Unlocking is one-way: once "False" is stored, setting true writes nothing, and a
			// missing key reads as locked.
			bool status = PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0;
			if (value && status){
				PlayerPrefs.SetString(id + "_" + itemName, "True");
			}
			else if (!value){
				PlayerPrefs.SetString(id + "_" + itemName, "False"); 
			}
			
		}
	}

	public CurrencyType currencyType;
	public float price;
	
	public BaseItem(){}
	
	public BaseItem(string id, string itemName, CurrencyType currencyType, float price, bool isLocked){
		this.id = id;
		this.itemName = itemName;
		this.currencyType = currencyType;
		this.price = price;
		// Must come after the id and itemName assignments, because the setter builds its
		// PlayerPrefs key from them.
		this.isLocked = isLocked;
	}
	
}
