// The start: builds the scene (the game, or the prototype board `Main` / `TestScript`), runs the
// player loop and reads a person's hand from standard input, one command a line:
//   wait <seconds>            run that much game time
//   <Component>.<Method> [args]  press a button: call that public handler on the live, active component
//   tap <object>              click it through input, camera and raycast (`dice`, `pawn <n>`, or a name)
//   screen                    print the state, the visible pages and their texts (rows made from prefabs too)
//   type <Component>.<field> <text>  type into that input field
//   key <KeyCode>             press a key (Escape) for one frame
//   net off | net on          the network goes away (the connection drops, connecting fails) or comes back
// `<Component>#<n>` picks the n-th live one (rows, avatars); a Button field's name presses that button.
// A press of a wired button (GameScene.ButtonHandlers) or its handler is refused while the button is off.
// Flags: --auto (the game's AI plays every seat), --url <link> (the link the app was opened with),
// --page <id> (the page id a push notification opened the app with).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		bool auto = Array.IndexOf(args, "--auto") >= 0;
		int url = Array.IndexOf(args, "--url");
		if (url >= 0 && url + 1 < args.Length) Engine.LaunchUrl = args[url + 1]; // the link the app was opened with
		int page = Array.IndexOf(args, "--page");
		if (page >= 0 && page + 1 < args.Length) ObscuredPrefs.SetInt("PNPAGE_ID", int.Parse(args[page + 1])); // as the push plug-in stores it
		GameScene scene = Array.IndexOf(args, "Main") >= 0 ? GameScene.BuildMain()
			: Array.IndexOf(args, "TestScript") >= 0 ? GameScene.BuildTestScript()
			: GameScene.Build(auto);
		Hand hand = new Hand(scene, Console.Out);
		string line;
		while (!Engine.QuitRequested && (line = Console.In.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			hand.Do(line);
		}
		if (Engine.QuitRequested) Console.WriteLine("quit requested");
		return 0;
	}
}

/// <summary>The player loop and the commands; tests may drive a scene with it too.</summary>
public class Hand
{
	public const float Dt = 1f / 30f;
	public float Clock;
	readonly GameScene scene;
	readonly TextWriter output;
	object lastState, lastInGame;
	readonly HashSet<RI_UIPage> shown = new HashSet<RI_UIPage>();
	// On a shared game server (PHOTON_SERVER) the game runs at the clock's pace, GAME_SPEED times it, so hosts meet in time.
	readonly double speed = Environment.GetEnvironmentVariable("PHOTON_SERVER") == null ? 0
		: double.Parse(Environment.GetEnvironmentVariable("GAME_SPEED") ?? "1", System.Globalization.CultureInfo.InvariantCulture);
	readonly System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
	double due;

	public Hand(GameScene scene, TextWriter output)
	{
		this.scene = scene;
		this.output = output;
	}

	public void Do(string line)
	{
		try
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w[0] == "wait") Wait(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
			else if (w[0] == "screen") ShowScreen();
			else if (w[0] == "tap") Tap(string.Join(" ", w, 1, w.Length - 1));
			else if (w[0] == "key") { Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Step(); }
			else if (w[0] == "type") Press(new[] { w[1], string.Join(" ", w, 2, w.Length - 2) });
			else if (line == "net off") { PhotonNetwork.RefuseConnections = true; PhotonNetwork.SimulateConnectionLoss(); }
			else if (line == "net on") PhotonNetwork.RefuseConnections = false;
			else if (w[0].Contains(".")) Press(w);
			else output.WriteLine("unknown command: " + line);
		}
		catch (Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			output.WriteLine("ERROR " + e.GetType().Name + ": " + e.Message);
			output.WriteLine(FirstLines(e.StackTrace, 4));
		}
	}

	public void Wait(float seconds)
	{
		int n = Math.Max(1, (int)Math.Round(seconds / Dt));
		for (int i = 0; i < n && !Engine.QuitRequested; i++) Step();
	}

	/// <summary>One frame of the player loop, then the changes of state and page.</summary>
	public void Step()
	{
		if (speed > 0) Pace();
		try { Engine.Step(Dt); }
		catch (Exception e)
		{
			output.WriteLine("ERROR in frame at t=" + Clock.ToString("0.00") + ": " + e.GetType().Name + ": " + e.Message);
			output.WriteLine(FirstLines(e.StackTrace, 4));
		}
		Clock += Dt;
		Report();
	}

	// Sleeps until this frame is due; after a pause (no command) the pace starts afresh.
	void Pace()
	{
		double now = watch.Elapsed.TotalSeconds;
		if (due > now) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(due - now));
		else due = now;
		due += Dt / speed;
	}

	void Report()
	{
		CGameFSM fsm = CGameFSM.Instance;
		if (fsm == null) return;
		object state = fsm.CurrentState;
		if (!ReferenceEquals(state, lastState))
		{
			lastState = state;
			output.WriteLine("[" + Clock.ToString("0.00") + "] state " + (fsm.CurrentState == null ? "none" : fsm.CurrentState.GetType().Name));
		}
		CInGameFSM ig = CInGameFSM.InGameFSM;
		object igState = ig == null ? null : ig.m_currentInGameState;
		if (!ReferenceEquals(igState, lastInGame))
		{
			lastInGame = igState;
			if (igState != null)
				output.WriteLine("[" + Clock.ToString("0.00") + "] turn " + ig.m_currentInGameState.m_stateEvent
					+ (ig.CurrentPlayer != null ? " (seat " + ig.CurrentPlayer.myId + ")" : ""));
		}
		foreach (RI_UIPage page in scene.Pages)
		{
			bool active = page != null && page.Active;
			if (active && shown.Add(page)) output.WriteLine("[" + Clock.ToString("0.00") + "] page " + page.GetType().Name + " (" + page.m_PageId + ")");
			else if (!active) shown.Remove(page);
		}
	}

	/// <summary>Calls a public handler on the live, active component of that type.</summary>
	void Press(string[] w)
	{
		int dot = w[0].LastIndexOf('.');
		string typeName = w[0].Substring(0, dot), methodName = w[0].Substring(dot + 1);
		int index = 0, hash = typeName.IndexOf('#');
		if (hash >= 0) { index = int.Parse(typeName.Substring(hash + 1)); typeName = typeName.Substring(0, hash); }
		Type t = GameScene.FindType(typeName);
		if (t == null) { output.WriteLine("no component type " + typeName); return; }
		Component target = null;
		foreach (Component c in Live(t))
			if (c.gameObject.activeInHierarchy && index-- == 0) { target = c; break; }
		if (target == null) { output.WriteLine("no live active " + t.Name); return; }
		FieldInfo field = t.GetField(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		object value = field != null ? field.GetValue(target) : null;
		if (value is Button && w.Length == 1) { if (!Refused(w[0], new List<Button> { (Button)value })) { ((Button)value).onClick.Invoke(); Report(); } return; }
		if (value is InputField && w.Length == 2) { ((InputField)value).text = w[1]; return; }
		List<Button> wired;
		if (scene.Wired.TryGetValue((target, methodName), out wired) && Refused(w[0], wired)) return;
		foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Instance))
		{
			if (m.Name != methodName || m.GetParameters().Length != w.Length - 1) continue;
			ParameterInfo[] ps = m.GetParameters();
			object[] a = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				Type pt = ps[i].ParameterType;
				a[i] = pt.IsEnum ? Enum.Parse(pt, w[i + 1]) : Convert.ChangeType(w[i + 1], pt, System.Globalization.CultureInfo.InvariantCulture);
			}
			m.Invoke(target, a);
			Report();
			return;
		}
		output.WriteLine("no public " + t.Name + "." + methodName + " with " + (w.Length - 1) + " argument(s)");
	}

	/// <summary>True, with a line saying so, when none of the buttons can be pressed: each is not interactable or not active.</summary>
	bool Refused(string what, List<Button> buttons)
	{
		if (buttons.Exists(b => b.interactable && b.gameObject.activeInHierarchy)) return false;
		output.WriteLine("refused: " + what + ": its button is " + (buttons[0].gameObject.activeInHierarchy ? "not interactable" : "not active"));
		return true;
	}

	static IEnumerable<Component> Live(Type t)
	{
		MethodInfo find = typeof(UnityEngine.Object).GetMethod("FindObjectsOfType", Type.EmptyTypes);
		Array all = (Array)find.MakeGenericMethod(t).Invoke(null, null);
		foreach (object o in all) yield return (Component)o;
	}

	/// <summary>A mouse click on the object's screen position through the real input path.</summary>
	public void Tap(string what)
	{
		GameObject go = Target(what);
		if (go == null) { output.WriteLine("nothing to tap: " + what); return; }
		Vector3 pos = Camera.main.WorldToScreenPoint(go.transform.position);
		output.WriteLine("tap " + go.name + " at (" + pos.x.ToString("0") + ", " + pos.y.ToString("0") + ")");
		Engine.SetMouse(pos, true);
		Step();
		Engine.SetMouse(pos, false);
		Step();
	}

	GameObject Target(string what)
	{
		CInGameFSM ig = CInGameFSM.InGameFSM;
		CPlayer player = ig != null ? ig.CurrentPlayer : null;
		if (what == "dice")
		{
			if (player != null && player.m_lstOfdice != null && player.m_lstOfdice.Count > 0 && player.m_lstOfdice[0] != null)
				return player.m_lstOfdice[0].gameObject;
			foreach (Component c in Live(typeof(CDice))) return c.gameObject;
			return null;
		}
		if (what.StartsWith("pawn "))
		{
			int n = int.Parse(what.Substring(5));
			if (player != null && player.m_lstOfPawn != null && n < player.m_lstOfPawn.Count) return player.m_lstOfPawn[n].gameObject;
			if (scene.Prototype is Main) return ((Main)scene.Prototype).pawnsObj[n];
			return null;
		}
		foreach (Component c in Live(typeof(Transform)))
			if (c.gameObject.name == what && c.gameObject.activeInHierarchy) return c.gameObject;
		return null;
	}

	/// <summary>The renderer's stand-in: state, visible pages and the texts on them.</summary>
	public void ShowScreen()
	{
		CGameFSM fsm = CGameFSM.Instance;
		output.WriteLine("t=" + Clock.ToString("0.00") + " state: " + (fsm != null && fsm.CurrentState != null ? fsm.CurrentState.GetType().Name : "none"));
		CInGameFSM ig = CInGameFSM.InGameFSM;
		if (ig != null && ig.m_currentInGameState != null)
		{
			output.WriteLine("  turn: " + ig.m_currentInGameState.m_stateEvent + (ig.CurrentPlayer != null ? ", seat " + ig.CurrentPlayer.myId + " (" + ig.CurrentPlayer.m_PawnColor + ")" : ""));
			if (ig.m_lstOfPlayers != null)
				foreach (CPlayer p in ig.m_lstOfPlayers)
				{
					if (p == null || p.m_lstOfPawn == null) continue;
					List<string> at = new List<string>();
					foreach (CPawn pawn in p.m_lstOfPawn) at.Add(pawn == null ? "-" : pawn.currentTileIndex + ":" + pawn.m_PawnStatus);
					output.WriteLine("  seat " + p.myId + " " + p.m_PawnColor + " '" + p.name + "' pawns " + string.Join(" ", at)
						+ (p.m_lstOfdice != null && p.m_lstOfdice.Count > 0 && p.m_lstOfdice[0] != null ? ", dice " + p.m_lstOfdice[0].diceNo + " " + p.m_lstOfdice[0].m_DiceStatus : ""));
				}
		}
		foreach (RI_UIPage page in scene.Pages)
			if (page != null && page.Active) Texts(page, "  page " + page.GetType().Name);
		if (scene.Prototype != null) Texts(scene.Prototype, "  " + scene.Prototype.GetType().Name);
	}

	void Texts(Component c, string title)
	{
		output.WriteLine(title);
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				object v = f.GetValue(c);
				List<Text> texts = new List<Text>();
				if (v is Text) texts.Add((Text)v);
				else if (v is IEnumerable<Text>) texts.AddRange((IEnumerable<Text>)v);
				foreach (Text x in texts)
					if (x != null && x.gameObject.activeInHierarchy && !string.IsNullOrEmpty(x.text))
						output.WriteLine("    " + f.Name + ": " + x.text.Replace("\n", " / "));
				if (v is GameObject && ((GameObject)v).activeInHierarchy)
					foreach (Transform row in ((GameObject)v).transform)
						if (row.name.EndsWith("(Clone)"))
							output.WriteLine("    " + f.Name + ": " + RowTexts(row));
			}
	}

	// The texts of a row the game made from a prefab (a leaderboard row): its own and its children's.
	static string RowTexts(Transform t)
	{
		List<string> parts = new List<string>();
		Text x = t.GetComponent<Text>();
		if (x != null && !string.IsNullOrEmpty(x.text)) parts.Add(x.text.Replace("\n", " / "));
		foreach (Transform child in t)
		{
			string texts = RowTexts(child);
			if (texts.Length > 0) parts.Add(texts);
		}
		return string.Join(" | ", parts);
	}

	static string FirstLines(string s, int n)
	{
		if (s == null) return "";
		string[] lines = s.Split('\n');
		return string.Join("\n", lines, 0, Math.Min(n, lines.Length)).TrimEnd();
	}
}
