/*
 * Plays the whole scene through text commands (down, move, up, wait, key, send) and checks labels,
 * animator states, sounds, parenting and saved values. Waits advance scene time, so timed
 * behaviour such as the fetch, the rolling speed and the tap effect's life can be watched, and the
 * first test carries a session over through PlayerPrefs.txt.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	[Fact]
	public void StartSavesAndTheNextRunContinuesCatchingUpHourByHour()
	{
		Start();
		Application.Quit();
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
		// Two and a half hours away at 0.416 hunger a minute should give 2.5 × 0.416 × 60 = 62.4
		// on the next Start; maxKyori 1.5 shows as floor(150 − 3) = 147 cm.
		PlayerPrefs.SetString("loginTime", DateTime.Now.AddHours(-2.5).ToString());
		PlayerPrefs.SetInt("coin", 120);
		PlayerPrefs.SetFloat("maxKyori", 1.5f);
		PlayerPrefs.Save();
		Start();
		Assert.Equal("120", Get<UILabel>("CoinLabel").text);
		Assert.Equal("最大距離:147cm", Get<UILabel>("KyoriMaxLabel").text);
		Assert.Equal(2.5f * 0.416f * 60, data.Dragon.hunger, 1);
	}

	[Fact]
	public void EachSecondTheDragonLivesAndShowsIt()
	{
		Start();
		Do("wait 1.1");
		Assert.StartsWith("眠さ20    腹減り0.00", Get<UnityEngine.UI.Text>("StatusText").text);
		// Setting sleepFlg by hand is enough for the next once-a-second update to start Sleep_now.
		data.Dragon.sleepFlg = 1;
		Do("wait 1");
		Assert.Equal("Sleep_now", State("Dragon"));
	}

	[Fact]
	public void TheDragonFetchesTheThrownBallHome()
	{
		Start();
		// Grab the ball at (600, 400), drag to (650, 450), hold half a second and let go; 1.2 s
		// later the throw should count as a new record.
		Do("down 600 400 Ball", "move 650 450", "wait 0.5", "up", "wait 1.2");
		Assert.True(Find("NewRecord(Clone)"));
		Do("wait 1");
		Assert.Equal("Walk", State("Dragon"));
		Do("wait 1");
		Assert.Equal("happy_tail", State("Dragon"));
		Assert.Same(Find("Mouth").transform, Find("Ball").transform.parent);
		Assert.Equal("最大距離:" + Mathf.FloorToInt(data.maxKyori * 100 - 3) + "cm", Get<UILabel>("KyoriMaxLabel").text);
		Assert.True(data.maxKyori > 0.6f);
		Do("wait 3");
		Assert.Equal("hima_akubi", State("Dragon"));
		Assert.Null(Find("Ball").transform.parent);
		Assert.Null(Find("NewRecord(Clone)"));
		// The shown distance is floor(distance × 100 − 3), so a ball back under 1 cm away reads −3
		// cm.
		Assert.Equal("距離:-3cm", Get<UILabel>("KyoriLabel").text);
	}

	[Fact]
	public void TheBallSoundsWhenGrabbedAndWhenItLands()
	{
		Start();
		Do("down 600 400 Ball");
		AudioSource grab = Get<AudioSource>("One shot audio");
		Assert.Equal(("grab", true), (grab.clip.name, grab.isPlaying));
		Do("move 650 450", "up", "wait 0.5");
		AudioSource ball = Get<AudioSource>("Ball");
		Assert.Equal(("bound", true, 0f), (ball.clip.name, ball.isPlaying, Find("Ball").transform.position.y));
		Assert.InRange(ball.pitch, 0.8f, 1.2f);
	}

	[Fact]
	public void TwitterSharesTheRecordEscaped()
	{
		Start();
		data.maxKyori = 1.23f;
		Do("send GameController Twitter");
		Assert.StartsWith("http://twitter.com/share?url=", Application.openedURL);
		Assert.Contains("&text=" + WWW.EscapeURL("最大距離：120cm"), Application.openedURL);
	}

	[Fact]
	public void DebugButtonsPassAnHourFeedSendOnAQuestAndLockTheCamera()
	{
		Start();
		float hunger = data.Dragon.hunger;
		Do("send GameController DebugBtn1");
		// DebugBtn1 passes one hour, adding 0.416 × 60 = 24.96 hunger; DebugBtn2 then takes 50
		// off.
		Assert.Equal(hunger + 0.416f * 60, data.Dragon.hunger, 2);
		Do("send GameController DebugBtn2");
		Assert.Equal(hunger + 0.416f * 60 - 50, data.Dragon.hunger, 1);
		Do("send GameController DebugBtn3");
		Assert.Equal((1, true, false), (data.Dragon.questFlg, (bool)Find("BG_Outer"), (bool)Find("BG_Home")));
		Do("send GameController DebugBtn4");
		// DebugBtn4 toggles between a locked camera (yaw 0) and both sensitivities back at 80.
		Assert.Equal(0, Get<TBDragOrbit>("Main Camera").yawSensitivity);
		Do("send GameController DebugBtn4");
		Assert.Equal((80f, 80f), (Get<TBDragOrbit>("Main Camera").yawSensitivity, Get<TBDragOrbit>("Main Camera").pitchSensitivity));
	}

	[Fact]
	public void ItemListMakePutsNumberedPanelsFourToARow()
	{
		Start();
		Do("send GameController ItemListMake");
		Transform[] items = Find("ItemList").transform.children.ToArray();
		Assert.Equal(Enumerable.Range(0, 9), items.Select(t => t.GetComponent<ItemNumber>().itemNumber));
		// Columns step 100 from x −150 to 150 and rows step 120 down, so item 4 opens row two at y
		// −120 and item 8 row three at −240.
		Assert.Equal((-150f, 150f, -150f, -120f, -240f), (items[0].localPosition.x, items[3].localPosition.x, items[4].localPosition.x, items[4].localPosition.y, items[8].localPosition.y));
	}

	[Fact]
	public void KionPrintsTodaysWeatherAndTemperature()
	{
		Start();
		DateTime now = DateTime.Now;
		Assert.Matches("^" + now.Month + "月" + now.Day + "日" + now.Hour + "時天気:[晴曇雨]  -?[0-9]+℃", Do("send GameController Kion"));
	}

	[Fact]
	public void MenuButtonsOpenAndCloseTheMenu()
	{
		Start();
		Do("send MenuOpenButton OnButtonClick");
		Assert.True(Find("MainMenu") && Find("MenuCloseButton") && !Find("MenuOpenButton"));
		Do("send MenuCloseButton OnButtonClick");
		Assert.True(!Find("MainMenu") && !Find("MenuCloseButton") && Find("MenuOpenButton"));
	}

	[Fact]
	public void ATapSpawnsTheEffectThereUntilItsParticlesEnd()
	{
		Start();
		Do("down 400 300", "up");
		// (400, 300) is the centre of the 800×600 screen; the effect should sit at (0, 0.6, −0.8)
		// and be gone within 0.5 s.
		Assert.True(Vector3.Distance(new Vector3(0, 0.6f, -0.8f), Find("TapEffect(Clone)").transform.position) < 1e-4f);
		Do("wait 0.5");
		Assert.Null(Find("TapEffect(Clone)"));
	}

	[Fact]
	public void RollingSpeedsUpToItsCapAndStandsStillWhenStopped()
	{
		Start();
		Transform roll = Find("Rolling").transform;
		Do("wait 1");
		// One second of frames from 0 gives 0.51; from 19.995, another 0.1 s stops at exactly 20.
		Assert.Equal(0.51f, Rolling.x, 3);
		Assert.NotEqual(Quaternion.identity, roll.rotation);
		Rolling.x = 19.995f;
		Do("wait 0.1");
		Assert.Equal(20f, Rolling.x);
		roll.GetComponent<Rolling>().stop = true;
		// The first short wait lets stop take effect; after it neither speed nor rotation may
		// change.
		Do("wait 0.02");
		Quaternion still = roll.rotation;
		Do("wait 0.1");
		Assert.Equal((0f, still), (Rolling.x, roll.rotation));
	}

	[Fact]
	public void TheScreenSaverQuitsOnAMouseMoveOrAKey()
	{
		Start(true);
		Do("wait 0.1");
		// The screen saver must not quit on its own; a mouse move, or any key in a second run,
		// ends the player.
		Assert.False(Player.quit);
		Do("move 10 10");
		Assert.True(Player.quit);
		Start(true);
		Do("key");
		Assert.True(Player.quit);
	}
}
