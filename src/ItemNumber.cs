/*
 * On Start, caches the GameController's MainSys in static fields shared by every entry; ItemUse is
 * empty.
 */
using UnityEngine;

[System.Serializable]
public class ItemNumber : MonoBehaviour {
	public int itemNumber;

	public static GameObject mainObject;
	public static MainSys mainSys;

	// Use this for initialization
	public virtual void Start () {
		mainObject = GameObject.Find("GameController");
		mainSys = mainObject.GetComponent<MainSys>();
	}
	
	public virtual void ItemUse () {
	}
}
