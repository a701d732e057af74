using UnityEngine;

/// <summary>
/// Shows a line on the UILabel of its own GameObject one character a frame.
/// </summary>
[System.Serializable]
public class Typewriter : MonoBehaviour {
	//表示する文字列
	private string fullText = "";
	//表示済みの文字数
	private int shown;

	public virtual void Update () {
		if(shown < fullText.Length){
			shown++;
			GetComponent<UILabel>().text = fullText.Substring(0, shown);
		}
	}

	public virtual void refreshText (string s) {
		fullText = s;
		shown = 0;
		GetComponent<UILabel>().text = "";
	}

	//全文表示済みならtrue、途中なら全文を表示してfalse
	public virtual bool compText () {
		if(shown >= fullText.Length){
			return true;
		}
		shown = fullText.Length;
		GetComponent<UILabel>().text = fullText;
		return false;
	}

	public virtual void clearText () {
		refreshText("");
	}
}
