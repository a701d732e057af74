/*
 * Drives a Typewriter on a label: 0.04 s shows two characters, the first compText fills in the
 * rest and answers false, the next answers true, and clearText empties the label a frame later.
 */
using UnityEngine;
using Xunit;

public class TypewriterTests : EngineTest
{
	[Fact]
	public void TypesAFrameAtATimeCompletesOnceAndClears()
	{
		GameObject window = new GameObject("MsgWindow");
		UILabel label = window.AddComponent<UILabel>();
		Typewriter type = window.AddComponent<Typewriter>();
		type.refreshText("こんにちは");
		Player.Run(0.04f);
		Assert.Equal("こん", label.text);
		Assert.False(type.compText());
		Assert.Equal("こんにちは", label.text);
		Assert.True(type.compText());
		type.clearText();
		Player.Frame();
		Assert.Equal("", label.text);
		Assert.True(type.compText());
	}
}
