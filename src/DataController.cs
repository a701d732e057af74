using UnityEngine;

/// <summary>
/// Plain data with public fields so Unity can serialize it and show it in the inspector.
/// </summary>
[System.Serializable]
public class koryuParam{
	//コリュウの名前
	public string name;
	//レベル
	public int Level;
	//好感度
	public int Love;
	//空腹度
	public float hunger;
	//眠気
	public float sleep;
	//トイレ
	public float unko;
	//クエスト対応の欲求
	public float quest;
	//欲しい物を見つけました
	public float greed;
	//｢ダウン状態になりましたか?｣｢ダウンしてる間にされた非道な行為を覚えていますか?｣
	public float down;
	//ストレス度合い
	public float tension;
	//汚れ具合 攻撃,死亡でリセット 蓄積で攻撃力、諸々の低下
	public float stress;
	//ドラゴンのサイズ 値はレベルと意気思考性格に依存
	public float size;
	//睡眠フラグ 
	/*
	0 =起きている
	1 =眠ってる
	2 =徹夜中
	*/
	public int sleepFlg;
	//クエストフラグ
	/*
	0 =ノーマル
	1 =クエスト中
	2 =クエスト帰り
	3 =ダウン中
	*/
	public int questFlg;
}

[System.Serializable]
public class environmentParam{
	//||【インベントリまたは強化画面】非表示 
	/*
	0=常に表示
	//画面見てない時間が10秒続くと、鍵マークが出る。鍵をクリックすると非表示になって、鍵をクリック、またはタップすると表示される。
	1=お世話部屋に戻ると
	//①お世話部屋に戻った時のみ非表示
	2=クエストから帰って来ると
	//①クエストから帰って来ても非表示
	3=2と3
	//①クエストから帰って来たら非表示
	4=1と3||
	*/
	public int screenLock;
	//体温
	public int heat;
	//天気
	public int weather;
	//時間軸
	public int time;
}

/// <summary>
/// The arrays are read as pairs: materialKazu[i] is the count for materialID[i], three slots each.
/// </summary>
[System.Serializable]
public class shopParam{
	//素材・調味料ID
	public int[] materialID = new int[3];
	//素材・調味料個数
	public int[] materialKazu = new int[3];
}

/// <summary>
/// equipWaza has five slots; Element and getitem are single IDs.
/// </summary>
[System.Serializable]
public class bossParam{
	//名前
	public string bossName;
	//HP
	public int HitPoints;
	//MP
	public int MagicPoints;
	//攻撃力 
	public int Attack;
	//防御力　 
	public int  Defense;
	//素早さ
	public int speed;
	//BodyID
	public int nowBodyID;
	//苦手属性
	public int Element;
	//装備わざ
	public int[] equipWaza = new int[5];
	//落とす素材 
	public int getitem;
}

/// <summary>
/// Holds the clear-time values of the bossParam stats with the same names.
/// </summary>
[System.Serializable]
public class clearbossParam{
	//クリア時のHP値 
	public int HitPoints;
	//クリア時の攻撃力
	public int Attack;
	//クリア時の防御力
	public int Defense;
	//クリア時の素早さ
	public int speed;
}
