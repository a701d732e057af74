using UnityEngine;

[System.Serializable]
public class ItemNumber : MonoBehaviour {
	public int itemNumber;

	public static GameObject mainObject;
	public static MainSys mainJs;

	// Use this for initialization
	public virtual void Start () {
		mainObject = GameObject.Find("GameController");
		mainJs = ((MainSys)(mainObject.GetComponent("MainSys")));
	}
	
	public virtual void ItemUse () {
	}
}
