/*
 * Describes a store item for the inspector. Its locked state is kept in PlayerPrefsX under
 * preferenceKey.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StoreItemBO {

	public enum ItemType
	{
		Gun,
		Armour,
		Bucks,
        SpourtUpgrade
	}

	public Image itemImage;

	public Image icon;
	public string itemName;
  
	public float itemPrice;

	public ItemType itemType;

	public string preferenceKey;

	public bool consumable;

	private bool _isitemlocked;

	public void setitemstate(bool state)
	{
		PlayerPrefsX.SetBool(preferenceKey,state);
	}

	public bool getitemstate()
	{
	 // A key that has never been saved reads as true.
	 return	PlayerPrefsX.GetBool(preferenceKey,true);
	}

}
