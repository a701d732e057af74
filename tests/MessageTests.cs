/*
 * Runs MessageSystem in the built scene, through its opening story or a short list of entries
 * swapped in by Script, and clicks by sending OnClick_MsgButton. Bracketed tags drive jumps,
 * waits, fades and sound, checked on the label, the counter, the overlay and the audio sources.
 */
using UnityEngine;
using Xunit;

public class MessageTests : SceneTest
{
	const string Click = "send GameController OnClick_MsgButton";

	[Fact]
	public void TheStoryTypesNamedLinesThatAClickFinishesAndTheNextAdvances()
	{
		Start();
		Do("wait 0.2");
		UILabel label = Get<UILabel>("MsgWindow");
		const string first = "コリュウ「……ふわぁ。おにい、だれ？」";
		// After 0.2 s only a prefix of the first line is typed; one click completes it, the next
		// starts the following line, which a second click completes.
		Assert.True(label.text.Length > 0 && label.text.Length < first.Length && first.StartsWith(label.text));
		Do(Click);
		Assert.Equal(first, label.text);
		Do(Click, "wait 0.1", Click);
		Assert.Equal("ユウ「はじめまして、コリュウ。」", label.text);
		Assert.Equal("damage_yure", Get<Animation>("EventCamera").playing);
		Do(Click, "wait 0.1", Click);
		Assert.Equal(("コリュウ「ボクはコリュウ！　がおー！」", 1), (label.text, data.storyFlg));
		Do(Click);
		Assert.Null(Find("MsgWindow"));
		Do("wait 1");
		Assert.Equal(0f, Get<UIWidget>("FadeIn").alpha);
	}

	void Script(params string[] entries)
	{
		Start();
		// The stop flag, counter and iventWait are cleared so the entries below run from the
		// first.
		Get<MessageSystem>("GameController").storyStopflg = false;
		MessageSystem.setText = entries;
		MessageSystem.msgCnt = 0;
		MessageSystem.iventWait = false;
	}

	[Fact]
	public void OpenForAnotherStoryAndExitSkipAhead()
	{
		Script("[open:5]", "A", "[open:0]", "[exit]", "B", "[res-window-close]", "C");
		Do("wait 0.2", Click);
		Assert.Equal("C", Get<UILabel>("MsgWindow").text);
	}

	[Fact]
	public void NamesHoldingTheirOwnMarksAreFilledInOnce()
	{
		// Each value contains its own mark (youko holds you, dragonNameJr holds dragonName), so
		// replacing more than once would keep growing the line.
		Script("[yourName=youko]", "[dragonName=dragonNameJr]", "[word=wordy]", "you「dragonName、word」");
		Do("wait 0.2", Click);
		Assert.Equal("youko「dragonNameJr、wordy」", Get<UILabel>("MsgWindow").text);
	}

	[Fact]
	public void YieldHoldsForItsSeconds()
	{
		Script("[yield:1]", "A");
		Do("wait 0.9");
		// [yield:1] holds the counter at 0 for the whole second; after it both entries have
		// passed.
		Assert.Equal(0, MessageSystem.msgCnt);
		Do("wait 0.2");
		Assert.Equal(2, MessageSystem.msgCnt);
	}

	[Fact]
	public void FadeOutBringsTheOverlayToOneOverItsTime()
	{
		Script("[fadeOut:0.5]");
		// The tween starts from the current alpha, so it is set to 0 first; 0.26 s of 0.5 puts it
		// near 0.5.
		Get<MessageSystem>("GameController").objFadeIn.GetComponent<UIWidget>().alpha = 0;
		Do("wait 0.26");
		Assert.Equal(0.5f, Get<UIWidget>("FadeIn").alpha, 1);
		Do("wait 0.3");
		Assert.Equal(1f, Get<UIWidget>("FadeIn").alpha);
	}

	[Fact]
	public void SePlaysASoundAndMusicNullStopsTheMusic()
	{
		Script("[se:A5_04109]", "[music:null]");
		AudioSource music = Get<AudioSource>("GameController");
		music.clip = AudioClip.Create("bgm", 16000, 1, 16000, false);
		music.Play();
		Do("wait 0.04");
		Assert.Equal("A5_04109", Get<AudioSource>("One shot audio").clip.name);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void MusicLoopsTheNamedTrack()
	{
		Script("[music:A5_04109]");
		Do("wait 0.04");
		AudioSource music = Get<AudioSource>("GameController");
		Assert.Equal(("A5_04109", true, true), (music.clip?.name, music.isPlaying, music.loop));
	}

	[Fact]
	public void EnvSeAfterAFadedOutOneIsHeardAgain()
	{
		Script("[evSE:A5_04109]", "[evSE:null]", "[yield:2]", "[evSE:A5_04109]");
		Do("wait 2.2");
		AudioSource env = Get<AudioSource>("EnvSound");
		// The last [evSE] comes after the null one has faded the sound down, and must bring it
		// back at full volume.
		Assert.Equal((true, 1f), (env.isPlaying, env.volume));
	}
}
