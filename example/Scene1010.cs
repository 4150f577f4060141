using System.Linq;
using UnityEngine;

/// <summary>
/// Builds scene "1010" in code, every field set as a Unity scene file would hold it. Sprites are
/// blank. World units: the camera shows x from -5.5 to 5.5; the board's tile "00" is at
/// (-3.375, 4.5), the tray slots at y = -4.5 and the spawn points off-screen to the right.
/// </summary>
public static class Scene1010
{
	/// <summary>
	/// The cells of the pieces with tags 1 to 16, as (row, column) pairs at zero rotation: row down
	/// and column right of child "1", as Box.OnMouseUp reads them.
	/// </summary>
	static readonly int[][] Shapes =
	{
		new[] { 0, 0 }, new[] { 0, 0 }, new[] { 0, 0, 0, 1 }, new[] { 0, 0, 0, 1, 1, 0 },
		new[] { 0, 0, 0, 1, 1, 0 }, new[] { 0, 0, 0, 1, 0, 2, 1, 0, 2, 0 }, new[] { 0, 0, 0, 1 },
		new[] { 0, 0, 0, 1, 0, 2 }, new[] { 0, 0, 0, 1, 0, 2 }, new[] { 0, 0, 0, 1 }, new[] { 0, 0, 0, 1, 1, 0 },
		new[] { 0, 0, 1, 0, 1, -1, 2, -1 }, new[] { 0, 0, 0, 1, 0, 2, 0, 3 }, new[] { 0, 0, 0, 1, 0, 2, 0, 3, 0, 4 },
		new[] { 0, 0, 0, 1, 0, 2, 1, 0, 1, 1, 1, 2, 2, 0, 2, 1, 2, 2 }, new[] { 0, 0, 0, 1, 1, 0, 1, 1 },
	};

	public static void Build()
	{
		Camera camera = Make("Main Camera", 0, 0, -10, null).AddComponent<Camera>();
		// Half-height that makes the view 11 units wide. On a 1080 x 1920 screen this gives 5.5 *
		// 1920 / 1080 ≈ 9.78.
		camera.orthographicSize = 5.5f * camera.pixelHeight / camera.pixelWidth;
		AudioClip drop = Clip("drop"), clear = Clip("clear"), gameOver = Clip("gameover");

		GameObject bg = Collider(Make("BG", 0, 1.125f, 0, null), 7.5f, 7.5f);
		bg.AddComponent<AudioSource>();
		CheckFull checkFull = bg.AddComponent<CheckFull>();
		checkFull.breakhahaha = Engine.Prefab(Sprite(Make("breakhahaha", 0, 0, -2, null)));
		checkFull.sound3 = clear;
		// Tiles "00" to "99" are named by row digit then column digit, for example i = 37 gives
		// "37". The "" makes + join strings rather than add the two digits. All tiles start on
		// tile "00"'s spot.
		for (int i = 0; i < 100; i++)
			Make(i / 10 + "" + i % 10, -3.375f, 4.5f, 0, bg).AddComponent<Renderer>().size = new Vector3(0.75f, 0.75f, 0);
		PositionManage positionManage = bg.AddComponent<PositionManage>();
		positionManage.BG = bg;
		// Added disabled, as the scene file holds it.
		positionManage.enabled = false;

		GameObject end = Collider(Make("end", 5, -4.5f, -1, null), 0.2f, 2);
		end.tag = "end";
		GameObject end2 = Collider(Make("end2", 17, -4.5f, -1, null), 0.2f, 2);
		end2.tag = "end2";
		GameObject checks = Make("CheckFactory", 0, 0, 0, null);
		checks.AddComponent<AudioSource>().clip = gameOver;
		CheckFactory checkFactory = checks.AddComponent<CheckFactory>();
		// check1 (x -5) and end (x 5) bracket the tray slots at x -3, 0 and 3. check2 (x 6) and
		// end2 (x 17) bracket the spawn points at x 8, 11 and 14.
		checkFactory.check1 = Make("check1", -5, -4.5f, -1, null);
		checkFactory.check2 = Make("check2", 6, -4.5f, -1, null);
		checkFactory.end1 = end;
		checkFactory.end2 = end2;
		checkFactory.sound4 = gameOver;
		checkFactory.enabled = false;

		// Tray slot i and spawn point i lie the same distance apart, as Box.Start needs.
		BoxCreat boxCreat = Make("BoxCreat", 0, 0, 0, null).AddComponent<BoxCreat>();
		for (int i = 1; i <= 3; i++)
		{
			// Slot i is at x = 3i - 6 and spawn point i at x = 3i + 5, always 11 apart. The field
			// names differ in case and form and must match BoxCreat's as written.
			Set(boxCreat, "factory1" + i, Make("Factory1-" + i, 3 * i - 6, -4.5f, -1, null));
			Set(boxCreat, "Factory" + i, Make("Factory2-" + i, 3 * i + 5, -4.5f, -1, null));
		}
		// Tag N takes Shapes[N - 1] and fills field "cubeN".
		for (int tag = 1; tag <= 16; tag++) Set(boxCreat, "cube" + tag, Piece(tag, drop));

		GameObject baffle = Sprite(Make("Baffle", 0, 0, -5, null));
		baffle.SetActive(false);
		GameObject earth = Sprite(Make("Earth", 0, -8, 1, null));
		earth.tag = "earth";
		Sprite(Make("OverBg", 0, 0, -4, null)).GetComponent<tk2dSprite>().alpha = 0;

		GameObject title = Make("GameStartScene", 0, 0, 0, null);
		title.AddComponent<AudioSource>();
		StartGameSceneControl startControl = title.AddComponent<StartGameSceneControl>();
		startControl.StartGame = Button("StartGame", 0, -6.5f, title);
		startControl.sound = Button("sound", -4.2f, -8.5f, title);
		startControl.highscore = Button("highscore", -2.1f, -8.5f, title);
		startControl.share = Button("share", 2.1f, -8.5f, title);
		startControl.fankui = Button("fankui", 4.2f, -8.5f, title);
		startControl.Baffle = baffle;
		startControl.Earth = earth;
		startControl.sound1 = Clip("start");
		Sound sound = startControl.sound.gameObject.AddComponent<Sound>();
		sound.sound = startControl.sound;
		sound.ssssss = startControl.sound.GetComponent<tk2dSprite>();
		// Sprite 4 is the sound-on look: the tests expect 3 after muting and 4 after unmuting.
		sound.ssssss.SetSprite(4);

		GameObject game = Make("GameScene", 0, 0, 0, null);
		startControl.GameScene = game;
		game.AddComponent<AudioSource>();
		GameSceneColtrol control = game.AddComponent<GameSceneColtrol>();
		control.sound = Clip("button");
		control.sound4 = gameOver;
		control.NowScore = Label("NowScore", -3, 7.5f, game);
		control.HighScore = Label("HighScore", 3, 7.5f, game);
		control.NowScoreOfGameover = Label("NowScoreOfGameover", 0, 1, game);
		control.HighScoreOfGameOver = Label("HighScoreOfGameOver", 0, 0, game);
		control.Home = Button("Home", -4.2f, 8.7f, game);
		control.Again = Button("Again", -2.1f, 8.7f, game);
		control.share = Button("GameShare", 4.2f, 8.7f, game);
		control.Baffle = baffle;
		control.GameStartScene = title;

		MakeCloud("Cloud1", -1, 5, 0.4f);
		MakeCloud("Cloud2", 3, 6.5f, 0.25f);
	}

	/// <summary>Tag "N", a Box, cells "1".."n" of 0.5 x 0.5 centred on the piece, and a collider around them.</summary>
	static GameObject Piece(int tag, AudioClip drop)
	{
		int[] cells = Shapes[tag - 1];
		// Even positions hold rows and odd positions hold columns.
		int[] rows = cells.Where((v, i) => i % 2 == 0).ToArray(), columns = cells.Where((v, i) => i % 2 == 1).ToArray();
		// 2f keeps half values. For tag 12 the rows are 0, 1, 1, 2, giving a middle of 1; the
		// columns are 0, 0, -1, -1, giving a middle of -0.5. The collider is then 1 x 1.5 and cell
		// "1" sits at (0.25, 0.5).
		float rowMiddle = (rows.Min() + rows.Max()) / 2f, columnMiddle = (columns.Min() + columns.Max()) / 2f;
		GameObject piece = Make("cube" + tag, 0, 0, -1, null);
		Collider(piece, (columns.Max() - columns.Min() + 1) * 0.5f, (rows.Max() - rows.Min() + 1) * 0.5f);
		piece.tag = tag.ToString();
		piece.AddComponent<Box>().sound2 = drop;
		piece.AddComponent<AudioSource>();
		for (int i = 0; i < rows.Length; i++)
			Sprite(Make((i + 1).ToString(), (columns[i] - columnMiddle) * 0.5f, (rowMiddle - rows[i]) * 0.5f, -1, piece));
		return Engine.Prefab(piece);
	}

	static void MakeCloud(string name, float x, float y, float speed)
	{
		GameObject cloud = Sprite(Make(name, x, y, 2, null));
		cloud.AddComponent<Rigidbody2D>();
		cloud.AddComponent<Cloud>().speed = speed;
	}

	static tk2dUIItem Button(string name, float x, float y, GameObject parent)
	{
		return Collider(Sprite(Make(name, x, y, -2, parent)), 1.8f, 0.9f).AddComponent<tk2dUIItem>();
	}

	static tk2dTextMesh Label(string name, float x, float y, GameObject parent)
	{
		return Make(name, x, y, -2, parent).AddComponent<tk2dTextMesh>();
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent)
	{
		GameObject made = new GameObject(name);
		if (parent != null) made.transform.SetParent(parent.transform);
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	static GameObject Sprite(GameObject g)
	{
		g.AddComponent<tk2dSprite>();
		return g;
	}

	static GameObject Collider(GameObject g, float width, float height)
	{
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return g;
	}

	static AudioClip Clip(string name)
	{
		// Clips carry only a name; the log's "sound: NAME" lines come from it.
		return new AudioClip { name = name };
	}

	/// <summary>Sets a public field by name, as Unity's scene loader does.</summary>
	static void Set(Object target, string field, object value)
	{
		// GetField returns null for a name with no public field, so a wrong name throws here while
		// the scene is built.
		target.GetType().GetField(field).SetValue(target, value);
	}
}
