/*
 * Builds a bare dragon whose AnimController drives its own Animator and HeadLookController, then
 * checks by the Animator's state name which state each animation id starts and how LookAtFade
 * moves the head-look effect.
 */
using UnityEngine;
using Xunit;

public class AnimTests : EngineTest
{
	readonly AnimController anm;
	readonly Animator animator;
	readonly HeadLookController look;

	public AnimTests()
	{
		GameObject dragon = new GameObject("Dragon");
		anm = dragon.AddComponent<AnimController>();
		anm.myDragonAnm = animator = dragon.AddComponent<Animator>();
		anm.headLook = look = dragon.AddComponent<HeadLookController>();
	}

	bool Is(string state)
	{
		return animator.GetCurrentAnimatorStateInfo(0).IsName(state);
	}

	[Theory]
	[InlineData(0, "idle"), InlineData(1, "hima_akubi"), InlineData(3, "SleepStart"), InlineData(4, "idle_Nemui"), InlineData(10, "Walk")]
	[InlineData(11, "Walk_down"), InlineData(12, "hima_akubi"), InlineData(13, "StandUp"), InlineData(98, "happy_tail"), InlineData(99, "click")]
	public void IdsPlayTheirStates(int id, string state)
	{
		anm.KoryuAnimation(id);
		Assert.True(Is(state));
	}

	[Fact]
	public void UnknownIdChangesNothingAndSleepKeepsARunningSleepStart()
	{
		anm.KoryuAnimation(4);
		// Id 7 is not in the set and must leave idle_Nemui running; id 2 starts Sleep_now and
		// zeroes the look effect, but leaves a running SleepStart alone.
		anm.KoryuAnimation(7);
		Assert.True(Is("idle_Nemui"));
		anm.KoryuAnimation(2);
		Assert.True(Is("Sleep_now"));
		Assert.Equal(0, look.effect);
		anm.KoryuAnimation(3);
		anm.KoryuAnimation(2);
		Assert.True(Is("SleepStart"));
	}

	[Fact]
	public void LookAtFadeStepsTowardZeroOrOneAsFramesPass()
	{
		look.effect = 1;
		anm.StartCoroutine(anm.LookAtFade());
		// The first 0.1 step runs inside StartCoroutine, before any frame; 0.3 s of frames may
		// pass zero by one step, and from 0.5 it climbs to 1 instead.
		Assert.Equal(0.9f, look.effect, 3);
		Player.Frame();
		Assert.Equal(0.8f, look.effect, 3);
		Player.Run(0.3f);
		Assert.InRange(look.effect, -0.11f, 0f);
		look.effect = 0.5f;
		anm.StartCoroutine(anm.LookAtFade());
		Player.Run(0.3f);
		Assert.InRange(look.effect, 1f, 1.11f);
	}
}
