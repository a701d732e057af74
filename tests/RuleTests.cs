/*
 * Calls MainSys.KoryuAI(60) directly on a built scene and checks the id it returns and the dragon
 * values it changes.
 */
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
	public RuleTests()
	{
		Start();
	}

	[Fact]
	public void AsleepSleepFallsUntilTheDragonWakesAtZero()
	{
		data.Dragon.sleepFlg = 1;
		data.Dragon.sleep = 0.3f;
		// At sleep 0.3 one call still answers 2; the next brings sleep to 0, clears sleepFlg and
		// answers 1.
		Assert.Equal(2, main.KoryuAI(60));
		Assert.Equal(1, main.KoryuAI(60));
		Assert.Equal((0, 0f), (data.Dragon.sleepFlg, data.Dragon.sleep));
	}

	[Fact]
	public void OnAQuestDownRisesAndAt100TheQuestEndsAtHome()
	{
		Do("send GameController DebugBtn3");
		// On a quest each call raises down by 0.3; crossing 70 answers 11, and reaching 100
		// answers 1 and ends the quest at home.
		Assert.Equal(10, main.KoryuAI(60));
		Assert.Equal(0.3f, data.Dragon.down, 3);
		data.Dragon.down = 69.9f;
		Assert.Equal(11, main.KoryuAI(60));
		data.Dragon.down = 99.9f;
		Assert.Equal(1, main.KoryuAI(60));
		Assert.Equal((0, true, false), (data.Dragon.questFlg, (bool)Find("BG_Home"), (bool)Find("BG_Outer")));
	}

	[Fact]
	public void HungerIsCappedAt100WhileStressRises()
	{
		data.Dragon.hunger = 100;
		data.Dragon.tension = 30;
		main.KoryuAI(60);
		main.KoryuAI(60);
		Assert.Equal((100f, 0.06f), (data.Dragon.hunger, data.Dragon.stress));
	}

	[Fact]
	public void ADragIsClampedToTheBoxAndASunkBallIsLifted()
	{
		Do("down 800 600 Ball", "move 800 0");
		Vector3 p = Find("Ball").transform.position;
		// A drag to the corner is clamped to x 0.6, y 0.05; a sleeping ball set to y −0.3 is
		// raised to 0.1.
		Assert.Equal((0.6f, 0.05f), (p.x, p.y));
		Do("up", "wait 1.5");
		Get<Rigidbody>("Ball").Sleep();
		Find("Ball").transform.position = new Vector3(0.2f, -0.3f, 0);
		Do("wait 0.02");
		Assert.Equal(new Vector3(0.2f, 0.1f, 0), Find("Ball").transform.position);
	}
}
