/*
 * Checks three save paths of DataSys: DataSave with DataLoad, the named slot files, and Save with
 * Load. Each test writes from one fresh DataSys and reads into another, so only values that went
 * through storage can pass.
 */
using UnityEngine;
using Xunit;

public class DataSysTests : EngineTest
{
	static DataSys NewData()
	{
		DataSys data = new GameObject("GameController").AddComponent<DataSys>();
		// Both counts are set on every instance before DataSet or any load touches it.
		data.itemListMax = 9;
		data.musiMax = 7;
		return data;
	}

	static DataSys Filled()
	{
		DataSys data = NewData();
		data.DataSet();
		data.word = "がおー";
		data.clearboss[3].HitPoints = 40;
		data.clearboss[3].Attack = 7;
		data.clearboss[3].Defense = 5;
		data.item[8] = 12;
		data.itemKazu[8] = 3;
		return data;
	}

	static void AssertSame(DataSys a)
	{
		// Apart from word, boss 3 and item slot 8, which Filled changes, these are the values
		// DataSet gives.
		Assert.Equal(("仔竜名", "あなた", "がおー", 30, 5, 2, 3), (a.dragonName, a.yourName, a.word, a.hp, a.Attack, a.Defense, a.speed));
		Assert.Equal((40, 7, 5), (a.clearboss[3].HitPoints, a.clearboss[3].Attack, a.clearboss[3].Defense));
		Assert.Equal((12, 3, 150, 151), (a.item[8], a.itemKazu[8], a.equipWaza[0], a.equipWaza[1]));
	}

	[Fact]
	public void DataSaveThenDataLoadBringsBackTheGame()
	{
		Filled().DataSave();
		DataSys loaded = NewData();
		loaded.DataLoad();
		AssertSame(loaded);
	}

	[Fact]
	public void SlotFileRoundTripsAndMissingSlotsAnswerTrue()
	{
		Filled().OtherSaveFile("slot1");
		DataSys loaded = NewData();
		// The slot calls answer false when the slot exists and true when it is missing, so the
		// deleted slot then loads as true.
		Assert.False(loaded.OtherLoadFile("slot1"));
		AssertSame(loaded);
		Assert.True(loaded.OtherLoadFile("none"));
		Assert.True(loaded.OtherFileDel("none"));
		Assert.False(loaded.OtherFileDel("slot1"));
		Assert.True(loaded.OtherLoadFile("slot1"));
	}

	[Fact]
	public void SaveThenLoadKeepsLevelNeedsAndEnv()
	{
		DataSys data = NewData();
		data.Dragon.Level = 4;
		data.Dragon.hunger = 55.5f;
		data.Dragon.sleepFlg = 1;
		data.env.screenLock = 1;
		data.Save();
		DataSys loaded = NewData();
		loaded.Load();
		// size is never set on either instance, yet must read 0.7 after Load.
		Assert.Equal((4, 55.5f, 1, 1, 0.7f), (loaded.Dragon.Level, loaded.Dragon.hunger, loaded.Dragon.sleepFlg, loaded.env.screenLock, loaded.Dragon.size));
	}
}
