/*
 * Runs a scripted story from a text resource split on semicolons into entries, one entry per pass,
 * using the shared static index msgCnt. Update starts MessageMain every frame; each run handles
 * the entry at msgCnt and then ends, or waits inside a timed pause. Bracketed tags change story
 * flags, music, sounds, fades, camera shake, window state and player data. Other entries get
 * placeholders filled in and go to the Typewriter, after which iventWait holds the script until
 * OnClick_MsgButton sees the text complete. [open:] and [no-open:] gates compare data.storyFlg
 * against a comma list and skip to the next gate when nothing matches. Start must run first, since
 * it loads setText and caches DataSys.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class MessageSystem : MonoBehaviour
{
	public Typewriter msgType;
	public GameObject objMsgWindow;
	public GameObject objIventCamera;
	public bool msgFlg;
	public bool storyStopflg;
	[NonSerialized]
	public static bool iventWait;
	[NonSerialized]
	public static int msgCnt;
	[NonSerialized]
	public static string[] orignalText;
	[NonSerialized]
	public static string[] setText;
	[NonSerialized]
	public static DataSys data;
	[NonSerialized]
	public static bool rockFlg;
	[NonSerialized]
	public static bool selectStopflg;
	[NonSerialized]
	public static string nowEnvSE;
	[NonSerialized]
	public static string nowMusic;
	[NonSerialized]
	public static string oldMusic;
	[NonSerialized]
	public static string homeMusic;
	[NonSerialized]
	public static AudioClip music;
	[NonSerialized]
	public static AudioClip se;
	public AudioSource envSound;
	public GameObject objFadeIn;
	public GameObject objWhiteIn;
	
	public virtual void Start()
	{
		data = GetComponent<DataSys>();
		TextAsset originalText = (TextAsset)Instantiate(Resources.Load("Document/MainMsg", typeof(TextAsset)));
		// Each entry is the text between semicolons, including any line breaks; tags are found
		// with IndexOf, so surrounding whitespace does not matter.
		orignalText = originalText.text.Split(new char[]{';'});
		// Both fields refer to the same array; no copy is made.
		setText = orignalText;
		// storyFlg starts at 0, so gates listing 0 match on the first run through the script.
		data.storyFlg = 0;
		msgType.enabled = true;
	}
	
	public virtual void Update()
	{
		// Each run handles at most one entry, so the script advances roughly one entry per frame
		// until a tag or shown text sets iventWait.
		StartCoroutine(MessageMain());
	}
	
	public virtual IEnumerator MessageMain()
	{
		string s;
		string[] hikakusuru;
		string moji;
		int hikakusuruCnt;
		AudioClip nowMusic2 = null;
		// Once msgCnt passes the last entry, every run ends at once.
		if (iventWait == false && (setText.Length > msgCnt))
		{
			s = setText[msgCnt];
			if (s.IndexOf("[open:") != -1)
			{
				// After one gate has opened, storyStopflg makes any later [open:] entry hold the
				// script in place until [ivent] clears the latch.
				if (storyStopflg == true)
				{
					yield break;
				}
				msgFlg = true;
				// Tag values are parsed by splitting on ':' and dropping the final character, e.g.
				// "[open:1,3]" gives "1,3]", then "1,3", then "1" and "3"; the other tags with a
				// value use the same pattern.
				hikakusuru = s.Split(new char[]{':'});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				hikakusuru = moji.Split(new char[]{','});
				hikakusuruCnt = 0;
				while (hikakusuruCnt < hikakusuru.Length)
				{
					moji = hikakusuru[hikakusuruCnt];
					// On a match the window opens, msgCnt moves past the gate and the latch is
					// set.
					if (data.storyFlg == UnityBuiltins.parseInt(moji))
					{
						objMsgWindow.SetActive(true);
						msgCnt++;
						storyStopflg = true;
						yield break;
					}
					hikakusuruCnt++;
				}
				// With no match, msgCnt moves forward to the next [open or [no-open entry and
				// stays on it for the next frame; if there is none, it stops at the last entry.
				while (setText.Length - 1 > msgCnt)
				{
					msgCnt++;
					if (-1 != setText[msgCnt].IndexOf("[open"))
					{
						yield break;
					}
					if (-1 != setText[msgCnt].IndexOf("[no-open"))
					{
						yield break;
					}
				}
				yield break;
			}
			// Works like [open:] but neither opens the window nor sets the latch: a match just
			// steps into the block below, and no match skips it.
			if (s.IndexOf("[no-open:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				hikakusuru = moji.Split(new char[]{','});
				hikakusuruCnt = 0;
				while (hikakusuruCnt < hikakusuru.Length)
				{
					moji = hikakusuru[hikakusuruCnt];
					if (data.storyFlg == UnityBuiltins.parseInt(moji))
					{
						msgCnt++;
						yield break;
					}
					hikakusuruCnt++;
				}
				while (setText.Length - 1 > msgCnt)
				{
					msgCnt++;
					if (-1 != setText[msgCnt].IndexOf("[open"))
					{
						yield break;
					}
					if (-1 != setText[msgCnt].IndexOf("[no-open"))
					{
						yield break;
					}
				}
				yield break;
			}
			if (s.IndexOf("[yield:") != -1) //yield
			{
				hikakusuru = s.Split(new char[]{':'});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				// Both branches do the same thing: block the script, wait the given seconds
				// (parsed as an integer), then unblock it.
				if (objMsgWindow.GetComponentInChildren(typeof(Collider)))
				{
					iventWait = true;
					rockFlg = true;
					yield return new WaitForSeconds(UnityBuiltins.parseInt(moji));
					iventWait = false;
					rockFlg = false;
				}
				else
				{
					iventWait = true;
					rockFlg = true;
					yield return new WaitForSeconds(UnityBuiltins.parseInt(moji));
					iventWait = false;
					rockFlg = false;
				}
				msgCnt++;
				yield break;
			}
			else if (s.IndexOf("[loveFlg++]") != -1)
			{
				data.loveFlg++;
				msgCnt++;
			}
			else if (s.IndexOf("[storyFlg++]") != -1)
			{
				data.storyFlg++;
				msgCnt++;
			}
			else if (s.IndexOf("[storyFlg:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				// storyFlg can only be raised here: with storyFlg 5, [storyFlg:3] leaves it at 5,
				// while [storyFlg:7] sets it to 7.
				if (data.storyFlg <= UnityBuiltins.parseInt(moji))
				{
					data.storyFlg = UnityBuiltins.parseInt(moji);
				}
				msgCnt++;
			}
			else if (s.IndexOf("[one-music:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				nowMusic = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				// The value "null" passes two null clips, which stops the music AudioSource and
				// starts nothing.
				if (nowMusic == "null")
				{
					PlayAudioClip(null, null, transform.position, 1, true, false);
					msgCnt++;
				}
				else
				{
					// The loaded track goes in as clip2, which PlayAudioClip prefers, and music is
					// cleared so the static field does not hold it.
					music = null;
					nowMusic2 = ((AudioClip)Resources.Load(("Music/" + nowMusic), typeof(AudioClip)));
					PlayAudioClip(music, nowMusic2, transform.position, 1, true, false);
					msgCnt++;
				}
			}
			else if (s.IndexOf("[music:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				nowMusic = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				homeMusic = nowMusic;
				if (nowMusic == "null")
				{
					PlayAudioClip(null, null, transform.position, 1, true, false);
					msgCnt++;
				}
				else
				{
					homeMusic = nowMusic;
					music = ((AudioClip)Resources.Load(("Music/" + nowMusic), typeof(AudioClip)));
					// nowMusic2 is still null at this point, so the loaded music clip is the one
					// that plays.
					PlayAudioClip(music, nowMusic2, transform.position, 1, true, false);
					msgCnt++;
				}
			}
			else if (s.IndexOf("[fog:false") != -1)
			{
				RenderSettings.fog = false;
				msgCnt++;
			}
			else if (s.IndexOf("[fog:true") != -1)
			{
				RenderSettings.fog = true;
				msgCnt++;
			}
			else if (s.IndexOf("[se:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				se = ((AudioClip)Resources.Load(("Sound/" + moji), typeof(AudioClip)));
				// With type true, the sound plays once at this object's position and the music
				// source is not touched.
				PlayAudioClip(se, null, transform.position, 1, false, true);
				msgCnt++;
			}
			else if (s.IndexOf("[evSE:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				if (moji == "null")
				{
					nowEnvSE = string.Empty;
					// "null" fades the environment source to zero volume over one second without
					// stopping it.
					SoundFadeOut(envSound);
				}
				else
				{
					PlayEnvSE(moji);
				}
				msgCnt++;
			}
			else if (s.IndexOf("[うんこ竜") != -1)
			{
				msgCnt++;
			}
			else if (s.IndexOf("[dam]") != -1)
			{
				// Plays a fixed hit sound together with the camera shake animation.
				se = ((AudioClip)Resources.Load("Sound/A5_04109", typeof(AudioClip)));
				PlayAudioClip(se, null, transform.position, 1, false, true);
				objIventCamera.GetComponent<Animation>().Play("damage_yure");
				msgCnt++;
			}
			else if (s.IndexOf("[yureloop]") != -1)
			{
				objIventCamera.GetComponent<Animation>().Play("Long_yure");
				msgCnt++;
			}
			else if (s.IndexOf("[yurestop]") != -1)
			{
				objIventCamera.GetComponent<Animation>().Stop();
				msgCnt++;
			}
			else if (s.IndexOf("[fadeIn:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				FadeIn(UnityBuiltins.parseFloat(hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1))));
				msgCnt++;
			}
			else if (s.IndexOf("[fadeOut:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				FadeOut(UnityBuiltins.parseFloat(hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1))));
				msgCnt++;
			}
			else if (s.IndexOf("[whiteIn:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				WhiteIn(UnityBuiltins.parseFloat(hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1))));
				msgCnt++;
			}
			else if (s.IndexOf("[whiteOut:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				WhiteOut(UnityBuiltins.parseFloat(hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1))));
				msgCnt++;
			}
			else if (s.IndexOf("[ivent]") != -1)
			{
				// Rewinds the script to entry 0 and clears the gate latch, so the next pass picks
				// its block by the current storyFlg.
				msgCnt = 0;
				iventWait = false;
				storyStopflg = false;
				msgType.clearText();
				objMsgWindow.SetActive(false);
			}
			else if (s.IndexOf("[0]") != -1)
			{
				// The markers [0], [1], [2] and [res-window-close] are consumed without doing
				// anything.
				msgCnt++;
			}
			else if (s.IndexOf("[1]") != -1)
			{
				msgCnt++;
			}
			else if (s.IndexOf("[2]") != -1)
			{
				msgCnt++;
			}
			else if (s.IndexOf("[res-window-close]") != -1)
			{
				msgCnt++;
			}
			else if (s.IndexOf("[exit]") != -1)
			{
				// Skips forward to the next [res-window-close] and leaves msgCnt on that entry,
				// which the next run then steps past.
				while (true)
				{
					msgCnt++;
					if (-1 != setText[msgCnt].IndexOf("[res-window-close]"))
					{
						break;
					}
				}
			}
			else if (s.IndexOf("[res-window]") != -1)
			{
				// Pauses the script for a selection; iventWait stays set until something clears
				// it.
				iventWait = true;
				selectStopflg = true;
				msgCnt++;
			}
			else if (s.IndexOf("[close]") != -1)
			{
				msgFlg = false;
				msgType.clearText();
				objMsgWindow.SetActive(false);
				// Hides the window and holds the script until iventWait is cleared.
				iventWait = true;
				msgCnt++;
			}
			else if (s.IndexOf("[IventCam:") != -1)
			{
				hikakusuru = s.Split(new char[]{':'});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				if (moji == "true")
				{
					objIventCamera.SetActive(true);
				}
				else
				{
					objIventCamera.SetActive(false);
				}
				msgCnt++;
			}
			else if (s.IndexOf("[window:true") != -1)
			{
				msgType.clearText();
				objMsgWindow.SetActive(true);
				msgCnt++;
			}
			else if (s.IndexOf("[window:false") != -1)
			{
				objMsgWindow.SetActive(false);
				msgCnt++;
			}
			else if (s.IndexOf("[sex=") != -1)
			{
				// These tags split on '=' and drop the final character, e.g. "[sex=1]" gives "1]",
				// then "1".
				hikakusuru = s.Split(new char[]{'='});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				data.Sex = UnityBuiltins.parseInt(moji);
				msgCnt++;
			}
			else if (s.IndexOf("[yourName=") != -1)
			{
				hikakusuru = s.Split(new char[]{'='});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				data.yourName = moji;
				msgCnt++;
			}
			else if (s.IndexOf("[dragonName=") != -1)
			{
				hikakusuru = s.Split(new char[]{'='});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				data.dragonName = moji;
				msgCnt++;
			}
			else if (s.IndexOf("[word=") != -1)
			{
				hikakusuru = s.Split(new char[]{'='});
				moji = hikakusuru[1].Substring(0, (hikakusuru[1].Length - 1));
				data.word = moji;
				msgCnt++;
			}
			else if (s.IndexOf("[sleep:false") != -1)
			{
				// Keeps the screen awake while the script runs; [sleep:true] hands control back to
				// the system setting.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				msgCnt++;
			}
			else if (s.IndexOf("[sleep:true") != -1)
			{
				Screen.sleepTimeout = SleepTimeout.SystemSetting;
				msgCnt++;
			}
			else if (s.IndexOf("[window:shake") != -1)
			{
				objMsgWindow.GetComponent<Animation>().Play("msgWindow_yure");
				msgCnt++;
			}
			else if (s.IndexOf("//") != -1)
			{
				// Any entry containing "//" that matched no earlier tag is skipped.
				msgCnt++;
			}
			else
			{
				// Plain text: placeholders are replaced in order, "my", "word", "you",
				// "dragonName", "yobi"; "my" and "yobi" restart their search from the start after
				// each replacement.
				if (s.IndexOf("my") != -1)
				{
					while (true)
					{
						hikakusuruCnt = s.IndexOf("my");
						if (-1 == hikakusuruCnt)
						{
							break;
						}
						s = ((s.Substring(0, hikakusuruCnt) + data.sexName[data.Sex]) + s.Substring((hikakusuruCnt + 2), s.Length - (hikakusuruCnt + 2)));
					}
				}
				if (s.IndexOf("word") != -1)
				{
					hikakusuruCnt = 0;
					while (true)
					{
						// The search resumes after the inserted text, so for "word and word" with
						// word "hi", the first pass gives "hi and word" and the next search starts
						// at 2 and finds the match at 7.
						hikakusuruCnt = s.IndexOf("word", hikakusuruCnt);
						if (-1 == hikakusuruCnt)
						{
							break;
						}
						s = ((s.Substring(0, hikakusuruCnt) + data.word) + s.Substring((hikakusuruCnt + 4), s.Length - (hikakusuruCnt + 4)));
						hikakusuruCnt += data.word.Length;
					}
				}
				if (s.IndexOf("you") != -1)
				{
					hikakusuruCnt = 0;
					while (true)
					{
						// Runs after "word" has been replaced, so a "you" inside the inserted word
						// is replaced as well.
						hikakusuruCnt = s.IndexOf("you", hikakusuruCnt);
						if (-1 == hikakusuruCnt)
						{
							break;
						}
						s = ((s.Substring(0, hikakusuruCnt) + data.yourName) + s.Substring((hikakusuruCnt + 3), s.Length - (hikakusuruCnt + 3)));
						hikakusuruCnt += data.yourName.Length;
					}
				}
				if (s.IndexOf("dragonName") != -1)
				{
					hikakusuruCnt = 0;
					while (true)
					{
						hikakusuruCnt = s.IndexOf("dragonName", hikakusuruCnt);
						if (-1 == hikakusuruCnt)
						{
							break;
						}
						s = ((s.Substring(0, hikakusuruCnt) + data.dragonName) + s.Substring((hikakusuruCnt + 10), s.Length - (hikakusuruCnt + 10)));
						hikakusuruCnt += data.dragonName.Length;
					}
				}
				if (s.IndexOf("yobi") != -1)
				{
					while (true)
					{
						hikakusuruCnt = s.IndexOf("yobi");
						if (-1 == hikakusuruCnt)
						{
							break;
						}
						s = ((s.Substring(0, hikakusuruCnt) + data.SexCallNames[data.Sex]) + s.Substring((hikakusuruCnt + 4), s.Length - (hikakusuruCnt + 4)));
					}
				}
				// Shows the finished text, moves past it, and pauses until a click on completed
				// text.
				msgType.refreshText(s);
				msgCnt++;
				iventWait = true;
			}
		}
		yield break;
	}
	
	public virtual void OnClick_MsgButton()
	{
		// The script only resumes when msgType.compText() returns true.
		if (msgType.compText())
		{
			iventWait = false;
		}
	}
	
	/// <summary>
	/// With type true, clip plays once at position and loop is ignored; otherwise this object's
	/// AudioSource stops, takes clip2 if set or else clip, and plays only if one of them is set.
	/// </summary>
	public virtual void PlayAudioClip(AudioClip clip, AudioClip clip2, Vector3 position, float volume, bool loop, bool type)
	{
		if (type)
		{
			AudioSource.PlayClipAtPoint(clip, position, volume);
			return;
		}
		AudioSource musicSource = GetComponent<AudioSource>();
		musicSource.Stop();
		musicSource.clip = clip2 ? clip2 : clip;
		if (musicSource.clip)
		{
			musicSource.loop = loop;
			musicSource.volume = volume;
			musicSource.Play();
		}
	}
	
	public virtual void SoundFadeOut(AudioSource subSnd)
	{
		// Tweens volume to 0 over one second; the source keeps playing.
		TweenVolume.Begin(subSnd.gameObject, 1f, 0f);
	}
	
	public virtual void PlayEnvSE(string files)
	{
		nowEnvSE = files;
		envSound.clip = ((AudioClip)Resources.Load(("Sound/" + files), typeof(AudioClip)));
		envSound.loop = true;
		// A zero-length tween sets the volume straight back to 1, which undoes an earlier
		// SoundFadeOut.
		TweenVolume.Begin(envSound.gameObject, 0f, 1f);
		envSound.Play();
	}
	
	public virtual void FadeIn(float time)
	{
		// The overlay is activated so the tween can run; it stays active at alpha 0.
		objFadeIn.SetActive(true);
		TweenAlpha.Begin(objFadeIn, time, 0f);
	}
	
	public virtual void FadeOut(float time)
	{
		// The tween takes the overlay to full opacity over the given time.
		objFadeIn.SetActive(true);
		TweenAlpha.Begin(objFadeIn, time, 1f);
	}
	
	public virtual void MaskInOut()
	{
	}
	
	public virtual void WipeDestroy()
	{
	}
	
	public virtual void NoizeIdle()
	{
	}
	
	public virtual void WhiteIn(float time)
	{
		// Same as FadeIn, but on the white overlay.
		objWhiteIn.SetActive(true);
		TweenAlpha.Begin(objWhiteIn, time, 0f);
	}
	
	public virtual void WhiteOut(float time)
	{
		objWhiteIn.SetActive(true);
		TweenAlpha.Begin(objWhiteIn, time, 1f);
	}
	
}
