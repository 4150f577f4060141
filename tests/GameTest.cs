using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine and the game keep their state in static fields, as Unity does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays scene "1010" as the start builds it, through the start's commands, in a game
/// whose static fields are as a new process has them, with its own SSWPrefs file.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "sswprefs-test-" + Guid.NewGuid() + ".txt");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("SSWPREFS_FILE", prefsFile);
		PositionManage.Score = 0;
		PositionManage.isgotoBG = false;
		CheckFactory.isfactoryempty = CheckFactory.isfactory2empty = false;
		CheckFull.ifcheckfull = false;
		GameSceneColtrol.isgameover = GameSceneColtrol.isagain = false;
		AudioListener.volume = 1;
		Program.Start();
		Engine.Log.Clear();
	}

	public void Dispose() { File.Delete(prefsFile); }

	readonly StringBuilder printed = new StringBuilder();

	/// <summary>What the start printed so far, the log since the last command included.</summary>
	protected string Printed { get { return printed + string.Join("\n", Engine.Log); } }

	protected int Count(string line) { return Printed.Split('\n').Count(l => l.Trim() == line); }

	protected void Run(FormattableString command) { printed.Append(Program.Run(FormattableString.Invariant(command))); }

	protected void Wait(float seconds) { Run($"wait {seconds}"); }

	protected void StartGame()
	{
		Run($"click StartGame");
		Wait(2);
	}

	/// <summary>The pieces on screen that are not placed yet, left to right.</summary>
	protected static Box[] Tray() { return Pieces().Where(b => b.transform.position.x < 5.5f).ToArray(); }

	/// <summary>The pieces waiting at the spawn points, off-screen.</summary>
	protected static Box[] Waiting() { return Pieces().Where(b => b.transform.position.x >= 5.5f).ToArray(); }

	static Box[] Pieces()
	{
		return Object.FindObjectsOfType<Box>().Where(b => b.GetComponent<Collider2D>().enabled).OrderBy(b => b.transform.position.x).ToArray();
	}

	protected static Vector3 Position(string name) { return GameObject.Find(name).transform.position; }

	protected static Vector3 Tile(int row, int column) { return Object.FindObjectOfType<PositionManage>().pos[row, column].transform.position; }

	protected static Transform Cell(Box piece, string name) { return piece.transform.Cast<Transform>().Single(c => c.gameObject.name == name); }

	/// <summary>Drags the piece by its middle until its cell "1" lies on the board cell, then lets go.</summary>
	protected void Drop(Box piece, int row, int column)
	{
		Vector3 grab = piece.transform.position;
		Run($"press {grab.x} {grab.y}");
		Vector3 first = Cell(piece, "1").position, target = Tile(row, column);
		Run($"move {grab.x + target.x - first.x} {grab.y + target.y - first.y}");
		Run($"release");
	}

	/// <summary>Drags the piece above the screen and lets go there.</summary>
	protected void DropOffScreen(Box piece)
	{
		Vector3 grab = piece.transform.position;
		Run($"press {grab.x} {grab.y}");
		Run($"move 0 8");
		Run($"release");
	}

	/// <summary>The board cells (row, column) of each cell of a piece in the tray, from its cell "1", as drawn.</summary>
	protected static (int row, int column)[] Shape(Box piece)
	{
		Vector3 first = Cell(piece, "1").position;
		float step = 0.5f * piece.transform.localScale.x;
		return piece.transform.Cast<Transform>()
			.Select(c => ((int)Math.Round((first.y - c.position.y) / step), (int)Math.Round((c.position.x - first.x) / step))).ToArray();
	}

	/// <summary>A board cell for cell "1" where every cell of the piece lands on a free cell of the board.</summary>
	protected static (int row, int column) Room(Box piece)
	{
		for (int row = 0; row < 10; row++)
			for (int column = 0; column < 10; column++)
				if (Covered(piece, row, column).All(c => Free(c.row, c.column))) return (row, column);
		throw new InvalidOperationException("no room for piece " + piece.gameObject.tag);
	}

	/// <summary>The board cells the piece covers when its cell "1" lies on (row, column).</summary>
	protected static (int row, int column)[] Covered(Box piece, int row, int column)
	{
		return Shape(piece).Select(s => (row + s.row, column + s.column)).ToArray();
	}

	static bool Free(int row, int column)
	{
		return row >= 0 && row < 10 && column >= 0 && column < 10 && PositionManage.cube[row, column] == null;
	}

	/// <summary>Marks a board cell as taken, as a placed cell does.</summary>
	protected static void Fill(int row, int column) { PositionManage.cube[row, column] = new GameObject("taken"); }

	protected static int Taken()
	{
		return Enumerable.Range(0, 100).Count(i => PositionManage.cube[i / 10, i % 10] != null);
	}

	/// <summary>Makes every prefab slot of BoxCreat hold the same piece, so that only that piece is supplied.</summary>
	protected static void SupplyOnly(Func<BoxCreat, GameObject> prefab)
	{
		BoxCreat creat = Object.FindObjectOfType<BoxCreat>();
		GameObject chosen = prefab(creat);
		for (int tag = 1; tag <= 16; tag++) typeof(BoxCreat).GetField("cube" + tag).SetValue(creat, chosen);
	}

	protected static float Alpha(string name) { return GameObject.Find(name).GetComponent<tk2dSprite>().alpha; }

	protected static float Globe() { return GameObject.FindGameObjectWithTag("earth").transform.rotation.eulerAngles.z; }

	protected void NoException()
	{
		Assert.DoesNotContain("Exception", Printed);
		Assert.DoesNotContain("couldn't be started", Printed);
	}
}
