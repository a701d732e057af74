// The scene as the game's scene file would hold it, built in code, and the host's commands and screen.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Build fills Player's object list before the first frame; Command and Screen then act on whatever
/// that list holds, including objects the scripts create later.
/// </summary>
public static class Scene
{
	/// <summary>
	/// The new GameObject joins the scene as soon as it is constructed, placed at the given world
	/// position; any coordinate left out is 0.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each call gives the component a new GameObject of its own at the origin.
	/// </summary>
	static T Add<T>(string name) where T : Component
	{
		return Make(name).AddComponent<T>();
	}

	public static void Build(bool screensaver)
	{
		// Prefabs stay out of Player.scene, so they neither run nor show. Instantiating one copies
		// these components and calls Awake on each copy, so the particle system's 0.5 s counts
		// from the moment the copy arrives.
		GameObject item = Player.Prefab("Item");
		item.AddComponent<ItemNumber>();
		item.AddComponent<ItemPrice>();
		GameObject info = Player.Prefab("NewRecord");
		GameObject puni = Player.Prefab("TapEffect");
		puni.AddComponent<ParticleSystem>().duration = 0.5f;
		puni.AddComponent<ParticleDestroy>();

		GameObject cam = Make("Main Camera", 0, 1.2f, -1.6f);
		// The look direction is exactly the vector from the camera back to the origin, (0, 0, 0) −
		// (0, 1.2, −1.6), so the camera faces the origin from 2 units away.
		cam.transform.rotation = Quaternion.LookRotation(new Vector3(0, -1.2f, 1.6f));
		cam.AddComponent<Camera>();
		cam.AddComponent<TBDragOrbit>();
		cam.AddComponent<TapEffect>().puniCon = puni;
		if (screensaver) cam.AddComponent<ScreenSaver>();
		// The parent is set after the camera's rotation, and the parent setter keeps the world
		// position. Pivot therefore stays at the origin, and its local position becomes (0, 0, 2),
		// straight ahead of the camera.
		Make("Pivot").transform.parent = cam.transform;
		Make("AtPoint");

		GameObject dragon = Make("Dragon");
		Animator animator = dragon.AddComponent<Animator>();
		animator.Play("idle");
		dragon.AddComponent<NavMeshAgent>().speed = 0.5f;
		GameObject mouth = Make("Mouth", 0, 0.25f, 0.2f);
		mouth.transform.parent = dragon.transform;

		GameObject ball = Make("Ball", 0.3f, 0, 0.3f);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		ball.AddComponent<AudioSource>();
		TapBall tap = ball.AddComponent<TapBall>();
		// A clip lasts lengthSamples / frequency: 16000 / 16000 is 1 s and 4000 / 16000 is 0.25 s.
		// That is how long an AudioSource playing it at pitch 1 shows as sounding.
		tap.audioClip1 = AudioClip.Create("bound", 16000, 1, 16000, false);
		tap.audioClip2 = AudioClip.Create("grab", 4000, 1, 16000, false);

		GameObject menu = Make("MainMenu");
		WindowToggleButton open = Add<WindowToggleButton>("MenuOpenButton");
		WindowToggleButton close = Add<WindowToggleButton>("MenuCloseButton");
		// The two buttons are wired crosswise: each one's icon and iconHide name the two buttons
		// in opposite order.
		open.openWindow = close.closeWindow = menu;
		open.icon = close.iconHide = close.gameObject;
		open.iconHide = close.icon = open.gameObject;
		// Only the open button starts active, so GameObject.Find, and with it a down or send
		// command, can reach it but not the close button.
		close.gameObject.SetActive(false);

		GameObject window = Make("MsgWindow");
		window.AddComponent<UILabel>();
		window.AddComponent<Collider>();
		window.AddComponent<Animation>();
		// The Typewriter added further down writes to the UILabel on this same object. The window
		// starts inactive, so Find and Screen skip it.
		window.SetActive(false);

		GameObject controller = Make("GameController");
		DataSys data = controller.AddComponent<DataSys>();
		data.itemListMax = 9;
		data.musiMax = 7;
		AnimController anm = controller.AddComponent<AnimController>();
		anm.headLook = dragon.AddComponent<HeadLookController>();
		anm.myDragonAnm = animator;
		MainSys main = controller.AddComponent<MainSys>();
		main.aprilKyoriLabel = Add<UILabel>("KyoriLabel");
		main.aprilKyoriMaxLabel = Add<UILabel>("KyoriMaxLabel");
		main.coinLabel = Add<UILabel>("CoinLabel");
		main.test_txt = Add<UnityEngine.UI.Text>("StatusText");
		main.objInfo = info;
		main.agent = dragon.GetComponent<NavMeshAgent>();
		main.myDragonAnm = animator;
		main.myDragonTrans = dragon.transform;
		main.myDragonMouth = mouth.transform;
		main.bgHome = Make("BG_Home");
		main.bgOuter = Make("BG_Outer");
		main.objMainMenu = menu;
		main.itemObj = item;
		main.itemListObj = Make("ItemList");
		MessageSystem msg = controller.AddComponent<MessageSystem>();
		msg.msgType = window.AddComponent<Typewriter>();
		msg.objMsgWindow = window;
		msg.objIventCamera = Add<Animation>("EventCamera").gameObject;
		msg.objFadeIn = Add<UIWidget>("FadeIn").gameObject;
		msg.objWhiteIn = Add<UIWidget>("WhiteIn").gameObject;
		msg.objFadeIn.SetActive(false);
		msg.objWhiteIn.SetActive(false);
		msg.envSound = Add<AudioSource>("EnvSound");
		controller.AddComponent<AudioSource>();
		Make("Rolling", 0, 1, 1.5f).AddComponent<Rolling>();
	}

	// Runs one command line; every command but wait is followed by one frame.
	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
				case "wait":
					Player.Run(Number(w[1]));
					return;
				case "down":
					// A fourth word names the object pressed. When Find fails, it prints why, and
					// the press still moves the mouse and sets the button, with no target.
					Player.Press(new Vector3(Number(w[1]), Number(w[2]), 0), w.Length > 3 ? Find(w[3]) : null);
					break;
				case "move":
					Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
					break;
				case "up":
					Player.Release();
					break;
				case "key":
					// Frame clears it again at its end, so a key lasts exactly one frame.
					Input.anyKey = true;
					break;
				case "send":
					GameObject go = Find(w[1]);
					// Words after the method name are joined back with single spaces into one
					// string argument.
					object result = go ? go.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null) : null;
					if (result != null) Console.WriteLine("=> " + (result is IEnumerable list ? string.Join(", ", list.Cast<object>()) : result));
					break;
				default:
					Console.WriteLine("commands: wait SECONDS | down X Y [OBJECT] | move X Y | up | key | send OBJECT METHOD [ARGUMENT]");
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("bad command: " + line);
			return;
		}
		Player.Frame();
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go) Console.WriteLine("no active object named " + name);
		return go;
	}

	// Each active object with its position and what it shows.
	public static string Screen()
	{
		// Time.time is frameCount × 0.02, so right after the first frame the header reads "-- 0.02
		// s --".
		StringBuilder s = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "-- {0:F2} s --\n", Time.time));
		foreach (GameObject go in Player.scene.Where(o => o.activeInHierarchy))
		{
			s.Append("  " + go.name + " " + go.transform.position);
			foreach (Component c in go.components) s.Append(Shows(c));
			s.Append('\n');
		}
		return s.ToString();
	}

	static string Shows(Component c)
	{
		switch (c)
		{
			case UILabel label: return " \"" + label.text + "\"";
			case UIWidget widget: return F(" alpha {0:F2}", widget.alpha);
			case UnityEngine.UI.Text text: return " \"" + text.text.Replace("\n", " / ") + "\"";
			case Animator animator: return " anim " + animator.state;
			case Animation animation: return animation.playing == null ? "" : " animation " + animation.playing;
			case AudioSource audio: return audio.isPlaying ? F(" sound {0} pitch {1:F2} volume {2:F2}", audio.clip.name, audio.pitch, audio.volume) : "";
			case TBDragOrbit orbit: return F(" sensitivity {0}/{1}", orbit.yawSensitivity, orbit.pitchSensitivity);
			case ItemNumber item: return " item " + item.itemNumber;
			case HeadLookController look: return F(" look {0:F2}", look.effect);
			// The angle of a unit quaternion is 2·acos(|w|), so w = 0.7071 gives 90 degrees. Abs
			// treats q and −q alike, and Min keeps a rounded value above 1 out of Acos.
			case Rolling _: return F(" speed {0:F2} turned {1:F1} degrees", Rolling.x, 2 * Math.Acos(Math.Min(1, Math.Abs(c.transform.rotation.w))) * 180 / Math.PI);
			default: return "";
		}
	}

	static string F(string format, params object[] args)
	{
		return string.Format(CultureInfo.InvariantCulture, format, args);
	}
}
