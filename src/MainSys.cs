/*
 * Simulates a pet dragon's needs from saved data and drives its behaviour. Start loads the data,
 * ages it by the time since the last start, and saves; Update then advances it one second at a
 * time and tracks the dragon's distance from AtPoint. KoryuAI updates the needs, picks a state
 * code for AnimController and saves on each call. When nothing else applies it defers to
 * KoryuAsobu, which runs the ball fetch through ballLetsGo. Item list, camera lock and weather
 * helpers sit alongside.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class listParam {
	public GameObject closeWindow;
	public GameObject icon;
	public GameObject iconHide;
}
	
[System.Serializable]
public class MainSys : MonoBehaviour {
	public UILabel aprilKyoriLabel;
	public UILabel aprilKyoriMaxLabel;
	public GameObject objInfo;
	public NavMeshAgent agent;
	public Transform centerPoint;
	public Animator myDragonAnm;
	public Transform myDragonTrans;
	public Transform myDragonMouth;
	public GameObject bgHome;
	public GameObject bgOuter;
	public static DataSys data;
	public static AnimController anm;
	public static float gameTime;//時間管理
	public static Transform atPoint = null; //距離計算用オブジェクト
	public static Transform pivot; //相対位置指定用オブジェクト
	public static GameObject getObj = null; //ボール見つけたフラグ
	public static Transform mainCam = null;
	public static bool ballTapFlg = false; //ボール見つけたフラグ
	/// <summary>
	/// Fetch phase: 0 idle, 1 chasing the ball at atPoint, 2 carrying it back; the distance labels
	/// are not updated during phase 1.
	/// </summary>
	[Range(0,2)]public int ballLetsGo; //ボール見つけたフラグ
	public UILabel coinLabel;
	public GameObject objMainMenu;
	public GameObject itemObj; //リストに入れるアイテムオブジェクト仮
	public GameObject itemListObj;
	public UnityEngine.UI.Text test_txt;
	public listParam list;
	
	// Use this for initialization
	public virtual void Start () {
		int i = 0;
		pivot = GameObject.Find("Pivot").transform;
		atPoint = GameObject.Find("AtPoint").transform;
		mainCam = Camera.main.transform;
		anm = GetComponent<AnimController>();
		data = GetComponent<DataSys>();
		objMainMenu.SetActive(false);
		data.Load(); //データ読み込み
		// Sleepiness is set to 20 on every start, overriding the loaded value.
		data.Dragon.sleep = 20;
		if(System.String.IsNullOrEmpty(data.loginTime)){
			data.loginTime = System.DateTime.Now.ToString();
		}
		ScreenRoll ();
		CoinScoreOutput ();
		// A negative span, from a clock set backwards, is clamped to zero below.
		int sec = Mathf.FloorToInt((float)(System.DateTime.Now - System.DateTime.Parse(data.loginTime)).TotalSeconds);
		if(sec <= 0)sec = 0;
		print ("前回ログインから" + sec + "秒");
		// sec / 60 is integer division, so 150 seconds counts as 2 minutes, adding 0.1388.
		data.Dragon.greed +=  0.0694f * (sec / 60);
		if(data.Dragon.sleepFlg ==0)data.Dragon.greed -=  5;
		if(data.Dragon.greed > 100)data.Dragon.greed =  100;
		if(data.Dragon.greed < 0)data.Dragon.greed =  0;
		// Offline time runs through KoryuAI in slices of at most 3600 seconds: 7300 seconds gives
		// 3600, 3600, then 100.
		if(sec < 3600)//PC起動時の３６００秒以下のチェック
			KoryuAI(sec);
		else{
			for(;i < sec;i+= 3600)KoryuAI(Mathf.Min(3600, sec - i));
		}
		BG_Change();
		data.loginTime = System.DateTime.Now.ToString();
		data.Save();//データのセーブ
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Ticks KoryuAI with one second once the total passes 1; resetting to 0 drops any excess.
		gameTime += Time.deltaTime;//一秒測定用
		if (gameTime > 1f)
		{
			KoryuAI(1);
			gameTime = 0;
		}
		var PtoRyu = Vector3.Distance(myDragonTrans.position, atPoint.position);
		// Each beaten record spawns objInfo for three seconds and becomes the new stored maximum.
		if(PtoRyu > data.maxKyori){
		var info = Instantiate(objInfo) as GameObject;
		Destroy(info,3);
		data.maxKyori = PtoRyu;
		}
	
		if(ballLetsGo != 1){
			// Shown in centimetres minus 3: 0.5 units reads 47cm.
			aprilKyoriLabel.text = "距離:" + Mathf.FloorToInt((PtoRyu * 100) - 3) + "cm";
			aprilKyoriMaxLabel.text = "最大距離:" + Mathf.FloorToInt(data.maxKyori * 100 - 3) + "cm";
		}
	}
	
	public virtual void CoinScoreOutput () {
		coinLabel.text = data.coin + "";
	}
	
	public virtual void BG_Change () {
		if(data.Dragon.questFlg != 0){
			bgHome.SetActive(false);
			bgOuter.SetActive(true);
		}else{
			bgHome.SetActive(true);
			bgOuter.SetActive(false);
		}
	}
	
	/// <summary>
	/// Advances the needs by time seconds at per-minute rates, e.g. 3600 awake seconds add 24.96
	/// hunger, then saves. Returns the code sent to AnimController: 1 woke or quest ended, 2
	/// asleep, 3 fell asleep, 4 drowsy, 10 or 11 questing, else KoryuAsobu's code or 13.
	/// </summary>
	public virtual int KoryuAI (float time) {
		// Curiosity grows only while awake, calm, not sleepy and at home; past 100 the excess
		// becomes stress.
		if(data.Dragon.sleepFlg == 0 && data.Dragon.tension < 20 && data.Dragon.sleep < 80 && data.Dragon.questFlg == 0 ){
		data.Dragon.quest +=  0.0694f * (time / 60);
			if(data.Dragon.quest > 100){
				data.Dragon.quest =  100;
				data.Dragon.stress +=  0.03f * (time / 60);
			}
		}
		if(data.Dragon.sleepFlg ==0){
		data.Dragon.hunger +=  0.416f * (time / 60);
			if(data.Dragon.hunger > 100){
				data.Dragon.hunger =  100;
				data.Dragon.stress +=  0.03f * (time / 60);
				if(data.Dragon.stress >= 100)data.Dragon.stress =  100;
			}
		}
		int ret = 0;
		if(data.Dragon.sleepFlg != 0){
			data.Dragon.sleep -=  0.2083f * (time / 60);
			if(data.Dragon.sleep < 0)data.Dragon.sleep = 0;
			data.Dragon.down -=  0.2083f * (time / 60);
			if(data.Dragon.down <=  0)data.Dragon.down =  0;
			data.Dragon.stress -=  0.01f * (time / 60);
			if(data.Dragon.stress <= 0)data.Dragon.stress = 0;
			data.Dragon.tension -=  0.2083f * (time / 60);
			if(data.Dragon.tension <  0)data.Dragon.tension = 0;
			if(data.Dragon.sleep <= 0){
				data.Dragon.sleep = 0;
				data.Dragon.sleepFlg = 0;
				ret = 1;
				print("仔竜は目を覚ました");
			}else
				ret = 2;
		}else if(data.Dragon.questFlg != 0){
			// On a quest fatigue rises 0.3 per minute; at 70 the code becomes 11, and at 100 the
			// quest ends.
			data.Dragon.quest -= 0.5f * (time / 60);
			if(data.Dragon.quest < 0)data.Dragon.quest = 0;
			data.Dragon.stress -= 0.3f * (time / 60);
			if(data.Dragon.stress < 0)data.Dragon.stress = 0;
			data.Dragon.down += 0.3f * (time / 60);
			if(data.Dragon.down > 100)data.Dragon.down = 100;
			ret = 10;
			if(data.Dragon.down >= 70)ret = 11;
			if(data.Dragon.down >= 100){
				data.Dragon.questFlg = 0;
				ret = 1;
				BG_Change();
			}
		}else{
		data.Dragon.down -=  0.10416f * (time / 60);
		if(data.Dragon.down < 0)data.Dragon.down = 0;
		if(data.Dragon.sleep > 100)data.Dragon.sleep = 100;
		// Falling asleep gets likelier with sleepiness: at sleep 50 the draw spans 0 to 51, about
		// 1 in 51; at 100 it always succeeds.
		if(Random.Range(0.0f,100 - data.Dragon.sleep + 1) <= 1){
			// Only a calm, not-starving dragon sleeps; otherwise the roll yields 4.
			if(data.Dragon.tension <= 20 && data.Dragon.hunger < 99){
				data.Dragon.sleepFlg = 1;
				ret = 3;
				print("仔竜は眠ってしまった");
			}else{
				if(data.Dragon.down > 100)data.Dragon.down = 100;
				ret = 4;
			}
		}else if(data.Dragon.sleep > 80){
			ret = 4;
		}else{
		ret = KoryuAsobu();
		if(ballTapFlg == true)ret = 13;
		}
		
		}
		test_txt.text = "眠さ" + data.Dragon.sleep + "    腹減り" + data.Dragon.hunger + "\n探求欲" + data.Dragon.quest + "    承認欲" + data.Dragon.greed + "    \nストレス" + data.Dragon.stress + "    疲労度" + data.Dragon.down + "    \nテンション" + data.Dragon.tension;//debug文
		anm.KoryuAnimation(ret);
		data.Save();//データのセーブ
		return ret;
	}

	/// <summary>
	/// One step of the fetch sequence; returns 0 when idle, 98 on pickup, 12 on drop, 10 while
	/// walking.
	/// </summary>
	public virtual int KoryuAsobu () {
		int returnVal = 0;
		float PtoRyu = 0;//パイプとドラゴンの距離
		Transform ball = null;
		PtoRyu = Vector3.Distance (myDragonTrans.position , atPoint.position);
		if (ballLetsGo != 0) {
			// Within 0.4 units the ball loses physics and collision and rides in the mouth.
			if (ballLetsGo == 1 && PtoRyu <= 0.4f) { //ボール見つけた
				if(getObj) {
					getObj.GetComponent<Rigidbody>().useGravity = false;//Rigidbodyを一旦フリーズさせる
					getObj.GetComponent<Rigidbody>().Sleep();//Rigidbodyを一旦フリーズさせる
					getObj.GetComponent<Collider>().enabled = false;
					ball = getObj.transform;
					ball.parent = myDragonMouth;
					ball.localPosition = new Vector3(0.15f,0,-0.1f);
					ball.localRotation = Quaternion.identity;
				}
				// Zeroing the detached atPoint puts it at the world origin, the phase 2 return
				// target.
				atPoint.parent = null;
				atPoint.localPosition = new Vector3(0,0,0);
				atPoint.localRotation = Quaternion.identity;
				atPoint.localScale = new Vector3(0,0,0);
				if(ballTapFlg == false){
					pivot.parent = mainCam;
					pivot.localPosition = new Vector3(0,0,0);
					pivot.localRotation = Quaternion.identity;
					pivot.localScale = new Vector3(0,0,0);
				}
				ballLetsGo = 2;
				returnVal = 98;
			}else if(ballLetsGo == 2 && PtoRyu <= 0.1f){ 
				returnVal = 12;
				if(getObj) {
					getObj.GetComponent<Rigidbody>().useGravity = true;
					getObj.GetComponent<Rigidbody>().WakeUp();
					getObj.GetComponent<Collider>().enabled = true;
					ball = getObj.transform;
					ball.parent = null;
				}
				ballLetsGo = 0;
			}else{
				agent.SetDestination(atPoint.position);
				if (myDragonTrans.rotation == Quaternion.LookRotation(atPoint.position - myDragonTrans.position))print("aaaa");
				myDragonTrans.rotation = Quaternion.Slerp(myDragonTrans.rotation, Quaternion.LookRotation(atPoint.position - myDragonTrans.position), Time.time * 0.001f);
				returnVal = 10;
			}
		}
		return returnVal;
	}
	
	/// <summary>
	/// Places one itemObj per data.item entry in a four-column grid, tagged with its index: x runs
	/// -150, -50, 50, 150, and rows step down 120.
	/// </summary>
	public virtual void ItemListMake () {
		GameObject makeObj = null;//createオブジェクト確保用
		byte saveX = 0;//createオブジェクトの表示X座標用
		byte saveY = 0;//createオブジェクトの表示Y座標用
		for(int i =0;i < data.item.Length;i++){
			print(i);
				makeObj = NGUITools.AddChild(itemListObj, itemObj);//リストの下に以下のオブジェクトをセット
		makeObj.transform.localPosition = new Vector3(saveX*100-150,-saveY*120,0);//itemパネル初期座標
		makeObj.GetComponent<ItemNumber>().itemNumber = i;//リスト内部で判定を行うため
			
			
			saveX +=1;
			if(saveX >= 4){
			saveY +=1;//リストの横列が4列以上だったら一列下げる
			saveX = 0;//リストの横列が4列以上だったら一番左に戻す
			}
		}

	}
	
	public virtual void Twitter () {
		// The share text carries the record distance, escaped for the query string.
		var url = "http://twitter.com/share"
				+ "?url=http://galvodor.com/unity/april2016/"//urls
				+ "&text=" + WWW.EscapeURL("最大距離：" + Mathf.FloorToInt(data.maxKyori * 100 - 3) + "cmに到達! #ボールと仔竜 ")//＜日本語などをエンコード！
				+ "&lang=ja";//＜ここはつぶやきの言語指定
		Application.OpenURL(url);//表示
	}
	
	public virtual void DebugBtn1 () {
		KoryuAI(3600);
		data.Save();//データのセーブ
	}
	
	public virtual void DebugBtn2 () {
		data.Dragon.hunger -= 50;
		data.Dragon.stress -= 2;
		KoryuAI(1);
		data.Save();//データのセーブ
	}
	
	public virtual void DebugBtn3 () {
		if(data.Dragon.sleepFlg == 0){
		data.Dragon.questFlg = 1;
		BG_Change();
		}
		data.Save();//データのセーブ
	}
	
	public virtual void DebugBtn4 () {
		// XOR flips screenLock between 0 and 1; the camera then follows.
		data.env.screenLock = data.env.screenLock ^ 1;
		ScreenRoll ();
	}
	
	public virtual void ScreenRoll () {
		// Non-zero screenLock freezes the orbit camera; otherwise both sensitivities are 80.
		TBDragOrbit TBScript = Camera.main.GetComponent<TBDragOrbit>();//カメラから取得
		if(data.env.screenLock != 0){
		TBScript.yawSensitivity = 0;
		TBScript.pitchSensitivity = 0;
		}else{
		TBScript.yawSensitivity = 80;
		TBScript.pitchSensitivity = 80;
		}

	}
	
	//天気取得
	public virtual int[] Kion () {
		// Returns {month, day, hour, weather, temperature} from the clock and random draws;
		// weather 0 is sunny, 1 cloudy, 2 rain.
		var rnd = 0;
		var tenki = 0;
		int kion = 0;
		string[] temp = null; //輪切りされた文字列を格納する配列
		string[] temp2 = null; //輪切りされた文字列を格納する配列
		string todayText = null;
		//月、日、時、気温などなど、それぞれの配列に入れます
		int[] kionTable = {9,10,13,18,23,25,30,33,27,21,16,12};//各月気温表
		int[] kionTable2 = {0,1,5,10,15,19,22,24,21,15,10,4};//各月気温表２
		int[] tenkiTable = {15,20,31,33,32,38,34,27,37,30,20,12};//各月天気表
		int month = 0;//月
		int date = 0;//日
		int time = 0;//時
		//輪切り処理
		todayText = System.DateTime.Now.ToString("M/d/yyyy h:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
		temp = todayText.Split('/');//スラッシュ（／）で輪切り処理
		month = UnityScript.Lang.UnityBuiltins.parseInt(temp[0]);//月を数値で取得
		date = UnityScript.Lang.UnityBuiltins.parseInt(temp[1]);//日を数値で取得
		temp = todayText.Split(' ');//半角スペースで輪切り処理
			if(temp[2]=="PM")time = 12;//時計の処理上この点が必要らしい
		temp2 = temp[1].Split(':');//さらにコロン（：）で輪切り処理
		// Hour becomes 0 to 23: 12 for PM plus hour modulo 12, so 12 AM gives 0 and 3 PM gives 15.
		time += UnityScript.Lang.UnityBuiltins.parseInt(temp2[0]) % 12;
		// Int Random.Range excludes 100, so rnd is 0 to 99.
		rnd = Random.Range(0,100);//０～１００までの乱数をはじく
		//天気の乱数と天気表を比べ、どのランクの天気かを判定
		if(tenkiTable[month - 1] < rnd){
			//晴れ【falseなので晴れと判定】の際の気温計算用の数値０（晴れの際の気温計算時に０指定の措置済み）
			tenki = 0;
		}else{
			//雨or曇り【trueなので曇り又は雨判定】
			tenki = 2;
		}
		if(Random.Range(0,3)==0){
			//１／３の確立で曇り判定に変更
			tenki = 1;
		}
		
		//割り出し範囲
		rnd = Mathf.Abs(kionTable[month -1] - kionTable2[month - 1]);
		//14時との差分を割り出し、そこから特定の時間の気温を割り出す
		kion = (int)(kionTable[month -1] - (Mathf.Abs(14 - time) * (rnd/12f)));
		//天気による補正処理
		if(tenki == 2){
			//雨判定
			//気温から5度下げる
			kion -= 5;
		}
		// For month 1 the table entries are 9 and 0, so at hour 8 the base is 9 - 6 * 0.75 = 4.5,
		// truncated to 4; cloud makes it 2.
		if(tenki == 1){
			//曇り判定
			//気温から2度下げる
			kion -= 2;
		}
		string tenki_txt = null; //天気文字列評価用
		if(tenki == 0){
			tenki_txt = "晴";
		}else if(tenki == 1){
			tenki_txt = "曇";	
		}else{
			tenki_txt = "雨";		
		}
		print(month + "月" + date + "日" + time + "時" + "天気:" + tenki_txt + "  " + kion + "℃");
		int[] ret = new int[]{month,date,time,tenki,kion};
		return ret;
	}
	/// <summary>
	/// Fetches a one-day forecast for fixed coordinates and only prints the minimum, maximum and
	/// description.
	/// </summary>
	public virtual System.Collections.IEnumerator WWWGetKion () {
		//現在の日本の天気取得
		string Description = null;//一時的にjson内部情報を格納するStringオブジェクト確保
		var MinTemp = 0f;//天気格納用float
		var MaxTemp = 0f;//天気格納用float
		string[] Parts = null;//一次受け用配列
		string[] Fields = null;//一次受け用配列
		var Request = new WWW("http://api.openweathermap.org/data/2.5/forecast/daily?lat=35.681382&lon=139.766084&mode=json&cnt=1");//www関数」で定義の上指定URLからjson情報を取得
		yield return Request;
		if(Request ==null)yield break;//guardJs警告回避
		Parts = Request.text.Split(',');//jsonを半角コンマで区切ります
		for(int Index = 0; Parts.Length > Index; Index ++ ) {
			if(Parts[Index].IndexOf("min") != -1){//minが含まれているかの判定
				Fields = Parts[Index].Split(':');//半角：で区切ります
				// Drops the last character and converts kelvin to Celsius: 300.15 gives 27.
				MinTemp = UnityScript.Lang.UnityBuiltins.parseFloat((Fields[1]).Substring(0,(Fields[1].Length -  1))) - 273.15f;//絶対温度を摂氏に変換
			}
			if(Parts[Index].IndexOf("max") != -1){//maxが含まれているかの判定
				Fields = Parts[Index].Split(':');//半角：で区切ります
				MaxTemp = UnityScript.Lang.UnityBuiltins.parseFloat((Fields[1]).Substring(0,(Fields[1].Length -  1))) - 273.15f;//絶対温度を摂氏に変換
			}
			if(Parts[Index].IndexOf("main") != -1){//mainが含まれているかの判定
				Fields = Parts[Index].Split(':');//mainが含まれている行を半角：で区切ります
				// Keeps the text between the first and last characters.
				Description = (Fields[1]).Substring(1,(Fields[1].Length -  2));//棟及び00を除いて格納
			}
		}
		print("最高気温:" + MaxTemp + "  最低気温:" + MinTemp + "天気:" + Description);//最高気温は"max"、最低気温は"min"、天気は"kyo"に格納
		yield return null;
		//天気取得以外のブロック内処理終了。
	}
}
