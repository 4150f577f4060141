using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The start: does the engine's part, builds scene "1010", runs frames at 50 a second and reads
/// commands from standard input, printing after each what a player would see.
/// </summary>
public static class Program
{
	/// <summary>
	/// Last pressed or moved point; release reuses it, so a release goes up where the pointer last
	/// was.
	/// </summary>
	static Vector3 pointer;

	public static void Main()
	{
		Console.Write(Start());
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim() != "") Console.Write("> " + line.Trim() + "\n" + Run(line));
	}

	/// <summary>Registers scene "1010", loads it (at the end of a frame) and runs its first frame.</summary>
	public static string Start()
	{
		Engine.RegisterScene("1010", Scene1010.Build);
		Application.LoadLevel("1010");
		Engine.Frame();
		// LoadLevel takes effect at the end of a frame, so the scene's first frame is the second
		// one run here.
		Engine.Frame();
		return Show();
	}

	/// <summary>click NAME, press X Y, move X Y, release, wait SECONDS or show; X and Y are world units.</summary>
	public static string Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// A blank command leaves words empty, and words[0] then throws
			// IndexOutOfRangeException, which prints the usage line.
			switch (words[0])
			{
				case "click":
					GameObject target = GameObject.Find(words[1]);
					if (target == null) return "no active object named " + words[1] + "\n";
					// A click is a press and a release at the object's position, one frame each.
					Press(target.transform.position);
					Release();
					break;
				case "press":
					Press(Point(words));
					break;
				case "move":
					pointer = Point(words);
					// The button state is kept, so a move after a press drags.
					Engine.Mouse(pointer, Input.GetMouseButton(0));
					Engine.Frame();
					break;
				case "release":
					Release();
					break;
				case "wait":
					Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "show":
					break;
				default:
					return "unknown command: " + words[0] + "\n";
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			return "usage: click NAME | press X Y | move X Y | release | wait SECONDS | show\n";
		}
		return Show();
	}

	public static void Wait(float seconds)
	{
		// At 50 frames a second, 0.1 s runs 5 frames; Math.Round rounds halves to even, so 0.01 s
		// gives 0.5 and runs none. Zero or negative seconds run none.
		for (int i = 0; i < Math.Round(seconds / Engine.deltaTime); i++) Engine.Frame();
	}

	static Vector3 Point(string[] words)
	{
		return new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
	}

	static void Press(Vector3 at)
	{
		pointer = at;
		Engine.Mouse(pointer, true);
		Engine.Frame();
	}

	static void Release()
	{
		Engine.Mouse(pointer, false);
		Engine.Frame();
	}

	/// <summary>The labels, sound, globe, overlays, clouds, board, the pieces not yet placed, and the log since the last command.</summary>
	public static string Show()
	{
		StringBuilder view = new StringBuilder();
		// Null until the scene is loaded, so its lines are left out.
		GameSceneColtrol game = Object.FindObjectOfType<GameSceneColtrol>();
		if (game != null)
			view.Append("score " + game.NowScore.text + " | best " + game.HighScore.text + " | game over: score "
				+ game.NowScoreOfGameover.text + ", best " + game.HighScoreOfGameOver.text + "\n");
		Sound sound = Object.FindObjectOfType<Sound>();
		view.Append("volume " + AudioListener.volume + (sound == null ? "" : " | sound sprite " + sound.ssssss.spriteId) + "\n");
		GameObject earth = GameObject.FindGameObjectWithTag("earth");
		GameObject overBg = GameObject.Find("OverBg");
		if (game != null)
			view.Append("globe " + Number(earth.transform.rotation.eulerAngles.z) + " | Baffle alpha "
				+ Number(game.Baffle.GetComponent<tk2dSprite>().alpha) + "\n");
		if (overBg != null) view.Append("OverBg alpha " + Number(overBg.GetComponent<tk2dSprite>().alpha) + "\n");
		view.Append("clouds" + string.Concat(Object.FindObjectsOfType<Cloud>().Select(c => " " + Position(c.transform.position))) + "\n");
		view.Append("board (# = a cell in PositionManage.cube):\n");
		for (int i = 0; i < 10; i++)
			view.Append("  " + string.Join(" ", Enumerable.Range(0, 10).Select(j => PositionManage.cube[i, j] != null ? "#" : ".")) + "\n");
		// Placed pieces are left out because their collider is disabled.
		foreach (Box piece in Object.FindObjectsOfType<Box>().Where(b => b.GetComponent<Collider2D>().enabled))
		{
			view.Append("piece tag " + piece.gameObject.tag + ", angle " + Number(piece.transform.rotation.eulerAngles.z)
				+ ", at " + Position(piece.transform.position) + ", cells");
			foreach (Transform cell in piece.transform) view.Append(" " + cell.gameObject.name + Position(cell.position));
			view.Append("\n");
		}
		foreach (string line in Engine.Log) view.Append("  " + line + "\n");
		// Cleared so that each Show prints only what was logged since the previous one.
		Engine.Log.Clear();
		return view.ToString();
	}

	static string Position(Vector3 p)
	{
		return "(" + Number(p.x) + ", " + Number(p.y) + ")";
	}

	static string Number(float value)
	{
		// Adding 0 turns -0 into 0, so -0.001 prints "0" rather than "-0".
		return (Math.Round(value, 2) + 0).ToString(CultureInfo.InvariantCulture);
	}
}
