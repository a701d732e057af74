/// <summary>
/// Holds one save state as plain public fields: a pet's needs and size, the player's stats and
/// items, the current monster's battle state, cards, kill counts and cleared-boss stats. It also
/// carries fixed tables of skill names, codes and descriptions. Save and Load move a small group of
/// fields, mostly on Dragon and env, through UnityEngine.PlayerPrefs. DataSave and DataLoad move
/// the larger game state through PlayerPrefs, one key per value and one indexed key per array slot.
/// OtherSaveFile and OtherLoadFile write and read much the same state as one binary file, where the
/// field order is the whole format. DataSet resets the main player fields to starting values.
/// </summary>
[System.Serializable]
public class DataSys : UnityEngine.MonoBehaviour {
	public string loginTime;
	public int coin;
	public int itemCnt;
	/// <summary>
	/// item and itemKazu are parallel arrays. Every loop in this class indexes both with the same x
	/// from 0 up to itemListMax, so itemListMax must not exceed their length of 9.
	/// </summary>
	public int[] item = new int[9];
	public int[] itemKazu = new int[9];
	/// <summary>
	/// Saved and restored only by Save and Load, under the key "maxKyori". Load sets it to 0 when
	/// that key has never been written, because GetFloat then returns its default.
	/// </summary>
	public float maxKyori = 0.05f;
	public koryuParam Dragon;
	public environmentParam env;
	/// <summary>
	/// Starts at 2 on a new object. DataLoad and OtherLoadFile replace it with the stored value,
	/// and DataLoad yields 0 when the "Version" key is absent.
	/// </summary>
	public int version = 2;
	/// <summary>
	/// PlayerPrefs keeps this under "FileNo". In the binary file it is the last int written, which
	/// lets OtherLoadFile detect files that end without it.
	/// </summary>
	public int fileNo;
	public bool runChack;
	public int setMode;
	public int setNumber;
	public int count;
	public int unkCnt;
	public int unkGoldCnt;
	public string tripTime;
	public string unkTime;
	public int Gold;
	public int turnPoint;
	public int volumeFlg;
	public int loveFlg;
	public int storyFlg;
	public int oldstoryFlg;
	public string yourName;
	public string dragonName;
	public string word;
	public int Sex;
	public int love;
	public int hp;
	public int hpMax;
	public int Mana;
	public int mpMax;
	public int Attack;
	public int Defense;
	public int speed;
	public int nowBodyID;
	/// <summary>
	/// Persisted under the keys "Zokusei0" to "Zokusei4", one per slot. DataSet zeroes all five.
	/// </summary>
	public int[] Elements = new int[5];
	/// <summary>
	/// DataSet fills these three slots with 150, 151 and -1. As read against MagicEquip, -1 matches
	/// no entry.
	/// </summary>
	public int[] equipWaza = new int[3];
	public int tapCnt;
	public int setCom;
	public int setWaza;
	public int addAt;
	public int addHpMax;
	public int addSpeed;
	public int addDf;
	public int AttackImpact;
	public int gardImp;
	public int magicImp;
	public int hpCnt;
	public int burnCnt;
	public int sleepCnt;
	public int stanCnt;
	public int illusionCnt;
	public int jumpCnt;
	public int poisonCnt;
	public int AttackReturnFlag;
	public int MonsterId;
	public string mon_name;
	public int MonsterHp;
	public int mon_hpMax;
	public int MonsterMana;
	public int mon_mpMax;
	public int MonsterAttack;
	public int MonsterDefense;
	public int mon_speed;
	public int mon_nowBodyID;
	public int MonsterElement;
	public int mon_getItem;
	/// <summary>
	/// Six monster skill slots, stored in PlayerPrefs under the keys "mon_equipWaza0" to
	/// "mon_equipWaza5".
	/// </summary>
	public int[] mon_equipWaza = new int[6];
	/// <summary>
	/// Twenty counters, persisted as "KillCnt0" to "KillCnt19". OtherLoadFile also uses the last
	/// one, killCnt[19], as the fileNo when a binary file ends right after these counters.
	/// </summary>
	public int[] killCnt = new int[20];
	public int mon_setCom;
	public int mon_setWaza;
	public int mon_addAt;
	public int mon_addHpMax;
	public int mon_addSpeed;
	public int mon_addDf;
	public int mon_atImp;
	public int mon_gardImp;
	public int mon_magicImp;
	public int mon_hpCnt;
	public int mon_burnCnt;
	public int mon_sleepCnt;
	public int mon_stanCnt;
	public int mon_illusionCnt;
	public int mon_jumpCnt;
	public int mon_poisonCnt;
	public int mon_atRetFlg;
	/// <summary>
	/// card and setCard have no initializer here, so something else must assign them before any
	/// save or load runs. Each loop walks their current Length, which means the stored key count,
	/// or the block size in the binary file, follows whatever length they have at that moment.
	/// </summary>
	public int[] card;
	public int[] setCard;
	public int cardCnt;
	public int cardAllCnt;
	public int ElementThreshold;
	public int itemListMax;
	public int allItemMax;
	/// <summary>
	/// musiMax sets the size of moguObj in the constructor and bounds every moguCnt loop. Because
	/// moguCnt holds 7 slots, musiMax must stay at 7 or less.
	/// </summary>
	public int musiMax;
	public int zokuseiMax;
	public int unkMakeTime;
	public int mogPlayMoney;
	public int mogPlayMoney2;
	/// <summary>
	/// moguCnt is static, so every DataSys instance shares this one array. A load on any instance
	/// overwrites the counts that all of them see.
	/// </summary>
	[System.NonSerialized]
	public static int[] moguCnt = new int[7];
	public string[] itemName;
	public string[] itemDoc;
	public int[] itemType;
	public UnityEngine.GameObject[] moguObj;
	public UnityEngine.GameObject objUnk;
	public UnityEngine.GameObject objGoldUnk;
	public string[] sexName = new string[]{"ボク","わたし"};
	public string[] SexCallNames = new string[]{"おにい","おねえ"};
	/// <summary>
	/// Each row holds two skill names. The last row's second name is an empty string, and this
	/// table has one more row than MagicEquip and MagicDoc.
	/// </summary>
	public string[][] MagicName = new string[][]{new string[]{"火の息","やけど花火"},new string[]{"火の息","火山鳴動"},new string[]{"溶岩噴火","怒りの咆哮"},new string[]{"氷結の息","渓流の眠り"},new string[]{"氷結の息","滅びの螺旋"},new string[]{"凍てつく息","結界氷壁"},new string[]{"竜の息","瓦解のツタ"},new string[]{"竜の息","龍絡み"},new string[]{"竜の大息","巨龍のおたけび"},new string[]{"癒しの風","竜の光"},new string[]{"肉球パンチ","聖なる息"},new string[]{"原初の光","再生の霧"},new string[]{"毒牙","煙幕"},new string[]{"毒牙","竜連撃"},new string[]{"猛毒の霧","たべる"},new string[]{"かみつき","しっぽ"},new string[]{"かみつき","竜飛翔"},new string[]{"竜飛翔","竜星群"},new string[]{"火山鳴動","怒りの咆哮"},new string[]{"エンドオブアイズ","ナイトメアハズビガン"},new string[]{"ハイパーモイスチャーキック",""}};
	/// <summary>
	/// In the rows shown, a value v lines up with MagicName[v / 10][v % 10]. For example, 150 gives
	/// row 15, column 0, and 151 gives row 15, column 1. Row 18 is {11, 21}, which points at the
	/// second entries of rows 1 and 2, and MagicName row 18 repeats exactly those two names.
	/// </summary>
	public int[][] MagicEquip = new int[][]{new int[]{0,1},new int[]{10,11},new int[]{20,21},new int[]{30,31},new int[]{40,41},new int[]{50,51},new int[]{60,61},new int[]{70,71},new int[]{80,81},new int[]{90,91},new int[]{100,101},new int[]{110,111},new int[]{120,121},new int[]{130,131},new int[]{140,141},new int[]{150,151},new int[]{160,161},new int[]{170,171},new int[]{11,21},new int[]{190,191}};
	public string[][] MagicDoc = new string[][]{new string[]{"炎属性による攻撃","相手に毎ターンダメージ"},new string[]{"炎属性による攻撃","攻撃が数ターン不能"},new string[]{"火傷を負う強力な攻撃","攻撃力アップ"},new string[]{"水属性による攻撃","眠らせ行動不能にする"},new string[]{"水属性による攻撃","相手の攻撃を跳ね返す"},new string[]{"水属性による攻撃","防御力を強化"},new string[]{"木属性による攻撃","相手の防御力を低下させる"},new string[]{"木属性による攻撃","麻痺効果がある攻撃"},new string[]{"木属性による攻撃","相手のHPを半分にする"},new string[]{"一定期間小回復する","異常ステータスを回復"},new string[]{"相手のHPを奪う","聖属性による攻撃"},new string[]{"特定の特殊効果を無効化","大幅な回復を行う"},new string[]{"毒攻撃を行う","相手の命中率を下げる"},new string[]{"毒攻撃を行う","連続攻撃を行う"},new string[]{"強い毒攻撃を行う","相手のHPを奪う"},new string[]{"防御力に影響しない攻撃","回復値で攻撃を行う"},new string[]{"防御力に影響しない攻撃","次のターンで攻撃"},new string[]{"次のターンで攻撃","回復値で強力な一撃を行う"},new string[]{"攻撃が数ターン不能","攻撃力アップ"},new string[]{"防御力に影響しない攻撃","相手のHPを半分にする"}};
	/// <summary>
	/// These arrays are fixed at 30, 20 and 20 slots. Only clearboss is persisted, with four ints
	/// per slot in both the PlayerPrefs and the binary formats.
	/// </summary>
	public shopParam[] shop = new shopParam[30];
	public bossParam[] boss = new bossParam[20];
	public clearbossParam[] clearboss = new clearbossParam[20];
	/// <summary>
	/// Sizes the item text arrays and moguObj from allItemMax and musiMax as they stand when the
	/// constructor runs. Field initializers run first, but neither of those two fields has one, so
	/// they hold 0 at this point unless something has already set them.
	/// </summary>
	public DataSys() {
		itemName = new string[allItemMax];
		itemDoc = new string[allItemMax];
		itemType = new int[allItemMax];
		moguObj = new UnityEngine.GameObject[musiMax];
	}
	/// <summary>
	/// Writes the pet's level, needs, size and flags, plus the env settings, under short fixed
	/// keys. PlayerPrefs replaces any earlier value under the same key. Load reads the same keys
	/// back.
	/// </summary>
	public virtual void Save() {
		// Forces a size of 0.7 whenever size is 0, negative or NaN, so a never-set size is never
		// stored. Load has no matching guard, so a missing "size" key still loads as 0.
		if (!(Dragon.size > 0)) {
			Dragon.size = 0.7f;
		}
		UnityEngine.PlayerPrefs.SetFloat("maxKyori", maxKyori);
		UnityEngine.PlayerPrefs.SetString("loginTime", loginTime);
		UnityEngine.PlayerPrefs.SetInt("coin", coin);
		UnityEngine.PlayerPrefs.SetInt("lv", Dragon.Level);
		UnityEngine.PlayerPrefs.SetFloat("hunger", Dragon.hunger);
		UnityEngine.PlayerPrefs.SetFloat("sleep", Dragon.sleep);
		UnityEngine.PlayerPrefs.SetFloat("unko", Dragon.unko);
		UnityEngine.PlayerPrefs.SetFloat("quest", Dragon.quest);
		UnityEngine.PlayerPrefs.SetFloat("greed", Dragon.greed);
		UnityEngine.PlayerPrefs.SetFloat("down", Dragon.down);
		UnityEngine.PlayerPrefs.SetFloat("tension", Dragon.tension);
		UnityEngine.PlayerPrefs.SetFloat("stress", Dragon.stress);
		UnityEngine.PlayerPrefs.SetFloat("size", Dragon.size);
		UnityEngine.PlayerPrefs.SetInt("sleepFlg", Dragon.sleepFlg);
		UnityEngine.PlayerPrefs.SetInt("questFlg", Dragon.questFlg);
		UnityEngine.PlayerPrefs.SetInt("screenLock", env.screenLock);
		UnityEngine.PlayerPrefs.SetInt("weather", env.weather);
	}
	/// <summary>
	/// Restores the fields written by Save. Any key that was never saved comes back as 0, or as an
	/// empty string for loginTime, so on a fresh install every value reads as zero.
	/// </summary>
	public virtual void Load() {
		maxKyori = UnityEngine.PlayerPrefs.GetFloat("maxKyori");
		loginTime = UnityEngine.PlayerPrefs.GetString("loginTime");
		coin = UnityEngine.PlayerPrefs.GetInt("coin");
		Dragon.Level = UnityEngine.PlayerPrefs.GetInt("lv");
		Dragon.hunger = UnityEngine.PlayerPrefs.GetFloat("hunger");
		Dragon.sleep = UnityEngine.PlayerPrefs.GetFloat("sleep");
		Dragon.unko = UnityEngine.PlayerPrefs.GetFloat("unko");
		Dragon.quest = UnityEngine.PlayerPrefs.GetFloat("quest");
		Dragon.greed = UnityEngine.PlayerPrefs.GetFloat("greed");
		Dragon.down = UnityEngine.PlayerPrefs.GetFloat("down");
		Dragon.tension = UnityEngine.PlayerPrefs.GetFloat("tension");
		Dragon.stress = UnityEngine.PlayerPrefs.GetFloat("stress");
		Dragon.size = UnityEngine.PlayerPrefs.GetFloat("size");
		Dragon.sleepFlg = UnityEngine.PlayerPrefs.GetInt("sleepFlg");
		Dragon.questFlg = UnityEngine.PlayerPrefs.GetInt("questFlg");
		env.screenLock = UnityEngine.PlayerPrefs.GetInt("screenLock");
		env.weather = UnityEngine.PlayerPrefs.GetInt("weather");
		// If no login time was ever saved, GetString returns an empty string and the current local
		// time is used instead. The time is formatted with DateTime.ToString, so its text follows
		// the device's culture settings.
		if (string.IsNullOrEmpty(loginTime)) {
			loginTime = System.DateTime.Now.ToString();
		}
	}
	/// <summary>
	/// Sets up a new game: names, story flags, starting stats (HP 30, MP 50, attack 5, defense 2,
	/// speed 3), 20 for unkCnt, 10 gold, and starting skills. It also clears the item and kill
	/// counters. Fields not assigned here, such as Sex, word and the whole monster block, keep
	/// whatever they held before.
	/// </summary>
	public virtual void DataSet() {
		dragonName = "仔竜名";
		yourName = "あなた";
		count = 0;
		setMode = 0;
		setNumber = 0;
		storyFlg = 0;
		oldstoryFlg = 0;
		loveFlg = 1;
		love = 0;
		hp = 30;
		hpMax = 30;
		Mana = 50;
		mpMax = 50;
		Attack = 5;
		Defense = 2;
		speed = 3;
		Elements[0] = 0;
		Elements[1] = 0;
		Elements[2] = 0;
		Elements[3] = 0;
		Elements[4] = 0;
		nowBodyID = 5;
		volumeFlg = 1;
		unkCnt = 20;
		unkGoldCnt = 0;
		equipWaza[0] = 150;
		equipWaza[1] = 151;
		equipWaza[2] = -1;
		Gold = 10;
		tapCnt = 0;
		// Stamps the trip start with the local time in the device's culture format, as text. Any
		// code that parses it back must use a compatible format.
		tripTime = System.DateTime.Now.ToString();
		// Only the first itemListMax entries are cleared. Any slots past that value keep their old
		// contents.
		for (int x = 0; x < itemListMax; x++) {
			item[x] = 0;
			itemKazu[x] = 0;
		}
		for (int x = 0; x < killCnt.Length; x++) {
			killCnt[x] = 0;
		}
	}
	/// <summary>
	/// Writes the game state under one PlayerPrefs key per field, plus keys formed by appending the
	/// index, such as "card0" and "card1". The order of the calls does not matter because every
	/// value has its own key. DataLoad must use the same key strings, or a value silently reads
	/// back as 0.
	/// </summary>
	public virtual void DataSave() {
		UnityEngine.PlayerPrefs.SetInt("Version", version);
		UnityEngine.PlayerPrefs.SetInt("FileNo", fileNo);
		UnityEngine.PlayerPrefs.SetInt("Mode", setMode);
		UnityEngine.PlayerPrefs.SetInt("Number", setNumber);
		UnityEngine.PlayerPrefs.SetInt("Count", count);
		UnityEngine.PlayerPrefs.SetInt("UnkCnt", unkCnt);
		UnityEngine.PlayerPrefs.SetInt("UnkGoldCnt", unkGoldCnt);
		UnityEngine.PlayerPrefs.SetString("UnkTime", unkTime);
		UnityEngine.PlayerPrefs.SetString("TripTime", tripTime);
		UnityEngine.PlayerPrefs.SetInt("Gold", Gold);
		UnityEngine.PlayerPrefs.SetInt("TurnPoint", turnPoint);
		UnityEngine.PlayerPrefs.SetInt("VolumeFlg", volumeFlg);
		UnityEngine.PlayerPrefs.SetInt("LoveFlg", loveFlg);
		UnityEngine.PlayerPrefs.SetInt("StoryFlg", storyFlg);
		UnityEngine.PlayerPrefs.SetInt("OldstoryFlg", oldstoryFlg);
		// Names are turned into UTF-16LE bytes and then Base64, so any characters fit in a plain
		// PlayerPrefs string. For example, "あなた" becomes 6 bytes and then 8 Base64 characters.
		// GetBytes throws on a null string, so yourName, dragonName, word and mon_name must be
		// non-null here.
		UnityEngine.PlayerPrefs.SetString("YourName", System.Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(yourName)));
		UnityEngine.PlayerPrefs.SetString("DragonName", System.Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(dragonName)));
		UnityEngine.PlayerPrefs.SetString("Word", System.Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(word)));
		UnityEngine.PlayerPrefs.SetInt("Love", love);
		UnityEngine.PlayerPrefs.SetInt("Sex", Sex);
		UnityEngine.PlayerPrefs.SetInt("Hp", hp);
		UnityEngine.PlayerPrefs.SetInt("HpMax", hpMax);
		UnityEngine.PlayerPrefs.SetInt("Mp", Mana);
		UnityEngine.PlayerPrefs.SetInt("MpMax", mpMax);
		UnityEngine.PlayerPrefs.SetInt("At", Attack);
		UnityEngine.PlayerPrefs.SetInt("Df", Defense);
		UnityEngine.PlayerPrefs.SetInt("Speed", speed);
		UnityEngine.PlayerPrefs.SetInt("MpMax", mpMax);
		UnityEngine.PlayerPrefs.SetInt("NowBodyID", nowBodyID);
		UnityEngine.PlayerPrefs.SetInt("TapCnt", tapCnt);
		UnityEngine.PlayerPrefs.SetInt("SetCom", setCom);
		UnityEngine.PlayerPrefs.SetInt("SetWaza", setWaza);
		UnityEngine.PlayerPrefs.SetInt("AddAt", addAt);
		UnityEngine.PlayerPrefs.SetInt("AddHpMax", addHpMax);
		UnityEngine.PlayerPrefs.SetInt("AddSpeed", addSpeed);
		UnityEngine.PlayerPrefs.SetInt("AddDf", addDf);
		UnityEngine.PlayerPrefs.SetInt("AtImp", AttackImpact);
		UnityEngine.PlayerPrefs.SetInt("GardImp", gardImp);
		UnityEngine.PlayerPrefs.SetInt("MagicImp", magicImp);
		UnityEngine.PlayerPrefs.SetInt("HpCnt", hpCnt);
		UnityEngine.PlayerPrefs.SetInt("BurnCnt", burnCnt);
		UnityEngine.PlayerPrefs.SetInt("SleepCnt", sleepCnt);
		UnityEngine.PlayerPrefs.SetInt("StanCnt", stanCnt);
		UnityEngine.PlayerPrefs.SetInt("IllusionCnt", illusionCnt);
		UnityEngine.PlayerPrefs.SetInt("JumpCnt", jumpCnt);
		UnityEngine.PlayerPrefs.SetInt("PoisonCnt", poisonCnt);
		UnityEngine.PlayerPrefs.SetInt("AtRetFlg", AttackReturnFlag);
		UnityEngine.PlayerPrefs.SetInt("mon_ID", MonsterId);
		UnityEngine.PlayerPrefs.SetString("mon_name", System.Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(mon_name)));
		UnityEngine.PlayerPrefs.SetInt("mon_hp", MonsterHp);
		UnityEngine.PlayerPrefs.SetInt("mon_hpMax", mon_hpMax);
		UnityEngine.PlayerPrefs.SetInt("mon_mp", MonsterMana);
		UnityEngine.PlayerPrefs.SetInt("mon_mpMax", mon_mpMax);
		UnityEngine.PlayerPrefs.SetInt("mon_at", MonsterAttack);
		UnityEngine.PlayerPrefs.SetInt("mon_df", MonsterDefense);
		UnityEngine.PlayerPrefs.SetInt("mon_speed", mon_speed);
		UnityEngine.PlayerPrefs.SetInt("mon_getItem", mon_getItem);
		UnityEngine.PlayerPrefs.SetInt("mon_nowBodyID", mon_nowBodyID);
		UnityEngine.PlayerPrefs.SetInt("mon_Zokusei", MonsterElement);
		// One key per slot, "mon_equipWaza" plus the index. Changing the array length changes
		// which keys are written and read.
		for (int x = 0; x < mon_equipWaza.Length; x++) {
			UnityEngine.PlayerPrefs.SetInt("mon_equipWaza" + x, mon_equipWaza[x]);
		}
		// Each boss slot x gets four keys, for example "clearboss3_hp", "clearboss3_at",
		// "clearboss3_df" and "clearboss3_speed" for x = 3.
		for (int x = 0; x < clearboss.Length; x++) {
			UnityEngine.PlayerPrefs.SetInt("clearboss" + x + "_hp", clearboss[x].HitPoints);
			UnityEngine.PlayerPrefs.SetInt("clearboss" + x + "_at", clearboss[x].Attack);
			UnityEngine.PlayerPrefs.SetInt("clearboss" + x + "_df", clearboss[x].Defense);
			UnityEngine.PlayerPrefs.SetInt("clearboss" + x + "_speed", clearboss[x].speed);
		}
		UnityEngine.PlayerPrefs.SetInt("Mon_SetCom", mon_setCom);
		UnityEngine.PlayerPrefs.SetInt("Mon_SetWaza", mon_setWaza);
		UnityEngine.PlayerPrefs.SetInt("Mon_AddAt", mon_addAt);
		UnityEngine.PlayerPrefs.SetInt("Mon_AddHpMax", mon_addHpMax);
		UnityEngine.PlayerPrefs.SetInt("Mon_AddSpeed", mon_addSpeed);
		UnityEngine.PlayerPrefs.SetInt("Mon_AddDf", mon_addDf);
		UnityEngine.PlayerPrefs.SetInt("Mon_AtImp", mon_atImp);
		UnityEngine.PlayerPrefs.SetInt("Mon_GardImp", mon_gardImp);
		UnityEngine.PlayerPrefs.SetInt("Mon_MagicImp", mon_magicImp);
		UnityEngine.PlayerPrefs.SetInt("Mon_HpCnt", mon_hpCnt);
		UnityEngine.PlayerPrefs.SetInt("Mon_BurnCnt", mon_burnCnt);
		UnityEngine.PlayerPrefs.SetInt("Mon_SleepCnt", mon_sleepCnt);
		UnityEngine.PlayerPrefs.SetInt("Mon_StanCnt", mon_stanCnt);
		UnityEngine.PlayerPrefs.SetInt("Mon_IllusionCnt", mon_illusionCnt);
		UnityEngine.PlayerPrefs.SetInt("Mon_JumpCnt", mon_jumpCnt);
		UnityEngine.PlayerPrefs.SetInt("Mon_PoisonCnt", mon_poisonCnt);
		UnityEngine.PlayerPrefs.SetInt("Mon_AtRetFlg", mon_atRetFlg);
		UnityEngine.PlayerPrefs.SetInt("cardCnt", cardCnt);
		UnityEngine.PlayerPrefs.SetInt("cardAllCnt", cardAllCnt);
		for (int x = 0; x < card.Length; x++) {
			UnityEngine.PlayerPrefs.SetInt("card" + x, card[x]);
		}
		for (int x = 0; x < setCard.Length; x++) {
			UnityEngine.PlayerPrefs.SetInt("setCard" + x, setCard[x]);
		}
		for (int x = 0; x < Elements.Length; x++) {
			UnityEngine.PlayerPrefs.SetInt("Zokusei" + x, Elements[x]);
		}
		for (int x = 0; x < equipWaza.Length; x++) {
			UnityEngine.PlayerPrefs.SetInt("equipWaza" + x, equipWaza[x]);
		}
		for (int x = 0; x < itemListMax; x++) {
			UnityEngine.PlayerPrefs.SetInt("Item" + x, item[x]);
			UnityEngine.PlayerPrefs.SetInt("ItemKazu" + x, itemKazu[x]);
		}
		// Writes the shared static moguCnt. Because it is static, every instance saves the same
		// counts.
		for (int x = 0; x < musiMax; x++) {
			UnityEngine.PlayerPrefs.SetInt("MoguCnt" + x, moguCnt[x]);
		}
		for (int x = 0; x < killCnt.Length; x++) {
			UnityEngine.PlayerPrefs.SetInt("KillCnt" + x, killCnt[x]);
		}
	}
	/// <summary>
	/// Mirrors DataSave key by key. Missing keys load as 0 or as an empty string, and an empty
	/// Base64 string decodes to an empty name. The loops take their bounds from current array
	/// lengths and from itemListMax and musiMax, so those must match what was in effect when the
	/// data was saved.
	/// </summary>
	public virtual void DataLoad() {
		version = UnityEngine.PlayerPrefs.GetInt("Version");
		fileNo = UnityEngine.PlayerPrefs.GetInt("FileNo");
		setMode = UnityEngine.PlayerPrefs.GetInt("Mode");
		setNumber = UnityEngine.PlayerPrefs.GetInt("Number");
		count = UnityEngine.PlayerPrefs.GetInt("Count");
		unkCnt = UnityEngine.PlayerPrefs.GetInt("UnkCnt");
		unkGoldCnt = UnityEngine.PlayerPrefs.GetInt("UnkGoldCnt");
		unkTime = UnityEngine.PlayerPrefs.GetString("UnkTime");
		tripTime = UnityEngine.PlayerPrefs.GetString("TripTime");
		Gold = UnityEngine.PlayerPrefs.GetInt("Gold");
		turnPoint = UnityEngine.PlayerPrefs.GetInt("TurnPoint");
		volumeFlg = UnityEngine.PlayerPrefs.GetInt("VolumeFlg");
		loveFlg = UnityEngine.PlayerPrefs.GetInt("LoveFlg");
		storyFlg = UnityEngine.PlayerPrefs.GetInt("StoryFlg");
		oldstoryFlg = UnityEngine.PlayerPrefs.GetInt("OldstoryFlg");
		// Reverses the encoding used when saving. "8 Base64 characters → 6 bytes → 3 UTF-16
		// characters" gets back "あなた". A stored value that is not valid Base64 makes
		// FromBase64String throw.
		yourName = System.Text.Encoding.Unicode.GetString(System.Convert.FromBase64String(UnityEngine.PlayerPrefs.GetString("YourName")));
		dragonName = System.Text.Encoding.Unicode.GetString(System.Convert.FromBase64String(UnityEngine.PlayerPrefs.GetString("DragonName")));
		word = System.Text.Encoding.Unicode.GetString(System.Convert.FromBase64String(UnityEngine.PlayerPrefs.GetString("Word")));
		love = UnityEngine.PlayerPrefs.GetInt("Love");
		Sex = UnityEngine.PlayerPrefs.GetInt("Sex");
		hp = UnityEngine.PlayerPrefs.GetInt("Hp");
		hpMax = UnityEngine.PlayerPrefs.GetInt("HpMax");
		Mana = UnityEngine.PlayerPrefs.GetInt("Mp");
		mpMax = UnityEngine.PlayerPrefs.GetInt("MpMax");
		Attack = UnityEngine.PlayerPrefs.GetInt("At");
		Defense = UnityEngine.PlayerPrefs.GetInt("Df");
		speed = UnityEngine.PlayerPrefs.GetInt("Speed");
		mon_getItem = UnityEngine.PlayerPrefs.GetInt("mon_getItem");
		mpMax = UnityEngine.PlayerPrefs.GetInt("MpMax");
		nowBodyID = UnityEngine.PlayerPrefs.GetInt("NowBodyID");
		tapCnt = UnityEngine.PlayerPrefs.GetInt("TapCnt");
		mon_setCom = UnityEngine.PlayerPrefs.GetInt("Mon_SetCom");
		mon_setWaza = UnityEngine.PlayerPrefs.GetInt("Mon_SetWaza");
		mon_addAt = UnityEngine.PlayerPrefs.GetInt("Mon_AddAt");
		mon_addHpMax = UnityEngine.PlayerPrefs.GetInt("Mon_AddHpMax");
		mon_addSpeed = UnityEngine.PlayerPrefs.GetInt("Mon_AddSpeed");
		mon_addDf = UnityEngine.PlayerPrefs.GetInt("Mon_AddDf");
		mon_atImp = UnityEngine.PlayerPrefs.GetInt("Mon_AtImp");
		mon_gardImp = UnityEngine.PlayerPrefs.GetInt("Mon_GardImp");
		mon_magicImp = UnityEngine.PlayerPrefs.GetInt("Mon_MagicImp");
		mon_hpCnt = UnityEngine.PlayerPrefs.GetInt("Mon_HpCnt");
		mon_burnCnt = UnityEngine.PlayerPrefs.GetInt("Mon_BurnCnt");
		mon_sleepCnt = UnityEngine.PlayerPrefs.GetInt("Mon_SleepCnt");
		mon_stanCnt = UnityEngine.PlayerPrefs.GetInt("Mon_StanCnt");
		mon_illusionCnt = UnityEngine.PlayerPrefs.GetInt("Mon_IllusionCnt");
		mon_jumpCnt = UnityEngine.PlayerPrefs.GetInt("Mon_JumpCnt");
		mon_poisonCnt = UnityEngine.PlayerPrefs.GetInt("Mon_PoisonCnt");
		mon_atRetFlg = UnityEngine.PlayerPrefs.GetInt("Mon_AtRetFlg");
		// Reads into existing clearboss entries, so each element must already be usable before
		// this runs.
		for (int x = 0; x < clearboss.Length; x++) {
			clearboss[x].HitPoints = UnityEngine.PlayerPrefs.GetInt("clearboss" + x + "_hp");
			clearboss[x].Attack = UnityEngine.PlayerPrefs.GetInt("clearboss" + x + "_at");
			clearboss[x].Defense = UnityEngine.PlayerPrefs.GetInt("clearboss" + x + "_df");
			clearboss[x].speed = UnityEngine.PlayerPrefs.GetInt("clearboss" + x + "_speed");
		}
		MonsterId = UnityEngine.PlayerPrefs.GetInt("mon_ID");
		mon_name = System.Text.Encoding.Unicode.GetString(System.Convert.FromBase64String(UnityEngine.PlayerPrefs.GetString("mon_name")));
		MonsterHp = UnityEngine.PlayerPrefs.GetInt("mon_hp");
		mon_hpMax = UnityEngine.PlayerPrefs.GetInt("mon_hpMax");
		MonsterMana = UnityEngine.PlayerPrefs.GetInt("mon_mp");
		mon_mpMax = UnityEngine.PlayerPrefs.GetInt("mon_mpMax");
		MonsterAttack = UnityEngine.PlayerPrefs.GetInt("mon_at");
		MonsterDefense = UnityEngine.PlayerPrefs.GetInt("mon_df");
		mon_speed = UnityEngine.PlayerPrefs.GetInt("mon_speed");
		mon_nowBodyID = UnityEngine.PlayerPrefs.GetInt("mon_nowBodyID");
		MonsterElement = UnityEngine.PlayerPrefs.GetInt("mon_Zokusei");
		for (int x = 0; x < mon_equipWaza.Length; x++) {
			mon_equipWaza[x] = UnityEngine.PlayerPrefs.GetInt("mon_equipWaza" + x);
		}
		setCom = UnityEngine.PlayerPrefs.GetInt("SetCom");
		setWaza = UnityEngine.PlayerPrefs.GetInt("SetWaza");
		addAt = UnityEngine.PlayerPrefs.GetInt("AddAt");
		addHpMax = UnityEngine.PlayerPrefs.GetInt("AddHpMax");
		addSpeed = UnityEngine.PlayerPrefs.GetInt("AddSpeed");
		addDf = UnityEngine.PlayerPrefs.GetInt("AddDf");
		AttackImpact = UnityEngine.PlayerPrefs.GetInt("AtImp");
		gardImp = UnityEngine.PlayerPrefs.GetInt("GardImp");
		magicImp = UnityEngine.PlayerPrefs.GetInt("MagicImp");
		hpCnt = UnityEngine.PlayerPrefs.GetInt("HpCnt");
		burnCnt = UnityEngine.PlayerPrefs.GetInt("BurnCnt");
		sleepCnt = UnityEngine.PlayerPrefs.GetInt("SleepCnt");
		stanCnt = UnityEngine.PlayerPrefs.GetInt("StanCnt");
		illusionCnt = UnityEngine.PlayerPrefs.GetInt("IllusionCnt");
		jumpCnt = UnityEngine.PlayerPrefs.GetInt("JumpCnt");
		poisonCnt = UnityEngine.PlayerPrefs.GetInt("PoisonCnt");
		AttackReturnFlag = UnityEngine.PlayerPrefs.GetInt("AtRetFlg");
		cardCnt = UnityEngine.PlayerPrefs.GetInt("cardCnt");
		cardAllCnt = UnityEngine.PlayerPrefs.GetInt("cardAllCnt");
		for (int x = 0; x < card.Length; x++) {
			card[x] = UnityEngine.PlayerPrefs.GetInt("card" + x);
		}
		for (int x = 0; x < setCard.Length; x++) {
			setCard[x] = UnityEngine.PlayerPrefs.GetInt("setCard" + x);
		}
		for (int x = 0; x < Elements.Length; x++) {
			Elements[x] = UnityEngine.PlayerPrefs.GetInt("Zokusei" + x);
		}
		for (int x = 0; x < equipWaza.Length; x++) {
			equipWaza[x] = UnityEngine.PlayerPrefs.GetInt("equipWaza" + x);
		}
		for (int x = 0; x < itemListMax; x++) {
			item[x] = UnityEngine.PlayerPrefs.GetInt("Item" + x);
			itemKazu[x] = UnityEngine.PlayerPrefs.GetInt("ItemKazu" + x);
		}
		for (int x = 0; x < musiMax; x++) {
			moguCnt[x] = UnityEngine.PlayerPrefs.GetInt("MoguCnt" + x);
		}
		for (int x = 0; x < killCnt.Length; x++) {
			killCnt[x] = UnityEngine.PlayerPrefs.GetInt("KillCnt" + x);
		}
	}
	/// <summary>
	/// Writes the game state to persistentDataPath/&lt;fileName&gt;.dat in a fixed binary order
	/// with no keys or field markers. OtherLoadFile reads by position alone, so any added, removed
	/// or reordered Write here needs the same change there. fileNo goes last so that older files
	/// without it can still be read.
	/// </summary>
	public virtual void OtherSaveFile(string fileName) {
		// FileMode.Create replaces an existing file, truncating it to zero length first. For
		// example, fileName "slot1" targets persistentDataPath + "/slot1.dat".
		System.IO.FileStream file = new System.IO.FileStream(UnityEngine.Application.persistentDataPath + "/" + fileName + ".dat", System.IO.FileMode.Create, System.IO.FileAccess.Write);
		System.IO.BinaryWriter data = new System.IO.BinaryWriter(file);
		data.Write(version);
		data.Write(setMode);
		data.Write(setNumber);
		data.Write(count);
		data.Write(unkCnt);
		data.Write(unkGoldCnt);
		// BinaryWriter stores each string as a length prefix followed by UTF-8 bytes. A
		// one-character ASCII string therefore takes 2 bytes, and a null string throws here.
		data.Write(unkTime);
		data.Write(tripTime);
		data.Write(Gold);
		data.Write(turnPoint);
		data.Write(volumeFlg);
		data.Write(loveFlg);
		data.Write(storyFlg);
		data.Write(oldstoryFlg);
		data.Write(yourName);
		data.Write(dragonName);
		data.Write(word);
		data.Write(love);
		data.Write(Sex);
		data.Write(hp);
		data.Write(hpMax);
		data.Write(Mana);
		data.Write(mpMax);
		data.Write(Attack);
		data.Write(Defense);
		data.Write(speed);
		// mpMax is written a second time at this point. OtherLoadFile reads it twice in the same
		// place, so both writes must stay in step with those reads.
		data.Write(mpMax);
		data.Write(nowBodyID);
		data.Write(tapCnt);
		data.Write(setCom);
		data.Write(setWaza);
		data.Write(addAt);
		data.Write(addHpMax);
		data.Write(addSpeed);
		data.Write(addDf);
		data.Write(AttackImpact);
		data.Write(gardImp);
		data.Write(magicImp);
		data.Write(hpCnt);
		data.Write(burnCnt);
		data.Write(sleepCnt);
		data.Write(stanCnt);
		data.Write(illusionCnt);
		data.Write(jumpCnt);
		data.Write(poisonCnt);
		data.Write(AttackReturnFlag);
		data.Write(MonsterId);
		data.Write(mon_name);
		data.Write(MonsterHp);
		data.Write(mon_hpMax);
		data.Write(MonsterMana);
		data.Write(mon_mpMax);
		data.Write(MonsterAttack);
		data.Write(MonsterDefense);
		data.Write(mon_speed);
		data.Write(mon_getItem);
		data.Write(mon_nowBodyID);
		data.Write(MonsterElement);
		// Each array block is written with no length prefix. The reader relies on the array length
		// being the same when it loads.
		for (int x = 0; x < mon_equipWaza.Length; x++) {
			data.Write(mon_equipWaza[x]);
		}
		for (int x = 0; x < clearboss.Length; x++) {
			data.Write(clearboss[x].HitPoints);
			data.Write(clearboss[x].Attack);
			data.Write(clearboss[x].Defense);
			data.Write(clearboss[x].speed);
		}
		data.Write(mon_setCom);
		data.Write(mon_setWaza);
		data.Write(mon_addAt);
		data.Write(mon_addHpMax);
		data.Write(mon_addSpeed);
		data.Write(mon_addDf);
		data.Write(mon_atImp);
		data.Write(mon_gardImp);
		data.Write(mon_magicImp);
		data.Write(mon_hpCnt);
		data.Write(mon_burnCnt);
		data.Write(mon_sleepCnt);
		data.Write(mon_stanCnt);
		data.Write(mon_illusionCnt);
		data.Write(mon_jumpCnt);
		data.Write(mon_poisonCnt);
		data.Write(mon_atRetFlg);
		data.Write(cardCnt);
		data.Write(cardAllCnt);
		for (int x = 0; x < card.Length; x++) {
			data.Write(card[x]);
		}
		for (int x = 0; x < setCard.Length; x++) {
			data.Write(setCard[x]);
		}
		for (int x = 0; x < Elements.Length; x++) {
			data.Write(Elements[x]);
		}
		for (int x = 0; x < equipWaza.Length; x++) {
			data.Write(equipWaza[x]);
		}
		// Writes item and itemKazu interleaved, one item then its count, for each x up to
		// itemListMax.
		for (int x = 0; x < itemListMax; x++) {
			data.Write(item[x]);
			data.Write(itemKazu[x]);
		}
		for (int x = 0; x < musiMax; x++) {
			data.Write(moguCnt[x]);
		}
		for (int x = 0; x < killCnt.Length; x++) {
			data.Write(killCnt[x]);
		}
		// Written last, after killCnt. OtherLoadFile checks for these 4 bytes to tell whether
		// fileNo is present.
		data.Write(fileNo);
		file.Close();
	}
	/// <summary>
	/// Returns true when there is no file to delete. Returns false after deleting an existing file,
	/// so false means a deletion took place.
	/// </summary>
	public virtual bool OtherFileDel(string fileName) {
		if (!System.IO.File.Exists(UnityEngine.Application.persistentDataPath + "/" + fileName + ".dat")) {
			return true;
		} else {
			System.IO.File.Delete(UnityEngine.Application.persistentDataPath + "/" + fileName + ".dat");
			return false;
		}
	}
	/// <summary>
	/// Loads a file written by OtherSaveFile. Returns true when the file does not exist and false
	/// after a load, so callers must read true as "nothing loaded". Every read follows
	/// OtherSaveFile's order exactly. A file that is shorter than that order expects throws
	/// EndOfStreamException partway through, after some fields have already been overwritten.
	/// </summary>
	public virtual bool OtherLoadFile(string fileName) {
		if (!System.IO.File.Exists(UnityEngine.Application.persistentDataPath + "/" + fileName + ".dat")) {
			return true;
		} else {
			using System.IO.FileStream file = new System.IO.FileStream(UnityEngine.Application.persistentDataPath + "/" + fileName + ".dat", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
			System.IO.BinaryReader data = new System.IO.BinaryReader(file);
			// The read order from here on must match OtherSaveFile's Write calls one for one.
			// Reading any field with the wrong type shifts every field after it.
			version = data.ReadInt32();
			setMode = data.ReadInt32();
			setNumber = data.ReadInt32();
			count = data.ReadInt32();
			unkCnt = data.ReadInt32();
			unkGoldCnt = data.ReadInt32();
			unkTime = data.ReadString();
			tripTime = data.ReadString();
			Gold = data.ReadInt32();
			turnPoint = data.ReadInt32();
			volumeFlg = data.ReadInt32();
			loveFlg = data.ReadInt32();
			storyFlg = data.ReadInt32();
			oldstoryFlg = data.ReadInt32();
			yourName = data.ReadString();
			dragonName = data.ReadString();
			word = data.ReadString();
			love = data.ReadInt32();
			Sex = data.ReadInt32();
			hp = data.ReadInt32();
			hpMax = data.ReadInt32();
			Mana = data.ReadInt32();
			mpMax = data.ReadInt32();
			Attack = data.ReadInt32();
			Defense = data.ReadInt32();
			speed = data.ReadInt32();
			// This is the second mpMax value in the layout. It overwrites the first one read a few
			// lines above.
			mpMax = data.ReadInt32();
			nowBodyID = data.ReadInt32();
			tapCnt = data.ReadInt32();
			setCom = data.ReadInt32();
			setWaza = data.ReadInt32();
			addAt = data.ReadInt32();
			addHpMax = data.ReadInt32();
			addSpeed = data.ReadInt32();
			addDf = data.ReadInt32();
			AttackImpact = data.ReadInt32();
			gardImp = data.ReadInt32();
			magicImp = data.ReadInt32();
			hpCnt = data.ReadInt32();
			burnCnt = data.ReadInt32();
			sleepCnt = data.ReadInt32();
			stanCnt = data.ReadInt32();
			illusionCnt = data.ReadInt32();
			jumpCnt = data.ReadInt32();
			poisonCnt = data.ReadInt32();
			AttackReturnFlag = data.ReadInt32();
			MonsterId = data.ReadInt32();
			mon_name = data.ReadString();
			MonsterHp = data.ReadInt32();
			mon_hpMax = data.ReadInt32();
			MonsterMana = data.ReadInt32();
			mon_mpMax = data.ReadInt32();
			MonsterAttack = data.ReadInt32();
			MonsterDefense = data.ReadInt32();
			mon_speed = data.ReadInt32();
			mon_getItem = data.ReadInt32();
			mon_nowBodyID = data.ReadInt32();
			MonsterElement = data.ReadInt32();
			for (int x = 0; x < mon_equipWaza.Length; x++) {
				mon_equipWaza[x] = data.ReadInt32();
			}
			for (int x = 0; x < clearboss.Length; x++) {
				clearboss[x].HitPoints = data.ReadInt32();
				clearboss[x].Attack = data.ReadInt32();
				clearboss[x].Defense = data.ReadInt32();
				clearboss[x].speed = data.ReadInt32();
			}
			mon_setCom = data.ReadInt32();
			mon_setWaza = data.ReadInt32();
			mon_addAt = data.ReadInt32();
			mon_addHpMax = data.ReadInt32();
			mon_addSpeed = data.ReadInt32();
			mon_addDf = data.ReadInt32();
			mon_atImp = data.ReadInt32();
			mon_gardImp = data.ReadInt32();
			mon_magicImp = data.ReadInt32();
			mon_hpCnt = data.ReadInt32();
			mon_burnCnt = data.ReadInt32();
			mon_sleepCnt = data.ReadInt32();
			mon_stanCnt = data.ReadInt32();
			mon_illusionCnt = data.ReadInt32();
			mon_jumpCnt = data.ReadInt32();
			mon_poisonCnt = data.ReadInt32();
			mon_atRetFlg = data.ReadInt32();
			cardCnt = data.ReadInt32();
			cardAllCnt = data.ReadInt32();
			for (int x = 0; x < card.Length; x++) {
				card[x] = data.ReadInt32();
			}
			for (int x = 0; x < setCard.Length; x++) {
				setCard[x] = data.ReadInt32();
			}
			for (int x = 0; x < Elements.Length; x++) {
				Elements[x] = data.ReadInt32();
			}
			for (int x = 0; x < equipWaza.Length; x++) {
				equipWaza[x] = data.ReadInt32();
			}
			for (int x = 0; x < itemListMax; x++) {
				item[x] = data.ReadInt32();
				itemKazu[x] = data.ReadInt32();
			}
			for (int x = 0; x < musiMax; x++) {
				moguCnt[x] = data.ReadInt32();
			}
			for (int x = 0; x < killCnt.Length; x++) {
				killCnt[x] = data.ReadInt32();
			}
			// Logs the file length and current read position to the Unity console. The check below
			// compares these same two values.
			UnityEngine.MonoBehaviour.print("ファイル長:" + data.BaseStream.Length);
			UnityEngine.MonoBehaviour.print("ファイルポジション99:" + data.BaseStream.Position);
			// When the read position has reached the end, the file stopped after killCnt and holds
			// no fileNo. Otherwise, the 4 remaining bytes are the fileNo written last by
			// OtherSaveFile.
			if (data.BaseStream.Length <= data.BaseStream.Position) {
				// For a file without a trailing fileNo, this uses the last kill counter instead.
				// With 20 counters, that is killCnt[19].
				fileNo = killCnt[killCnt.Length - 1];
				file.Close();
				return false;
			} else {
				// Reads the fileNo that OtherSaveFile appends after killCnt. Any bytes after it
				// are ignored.
				fileNo = data.ReadInt32();
				file.Close();
				return false;
			}
		}
	}
}
