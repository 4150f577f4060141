/*
 * Drags pieces of the started game onto the board with GameTest's helpers, then checks the score,
 * the board array, the burst effects and the logged sounds. Room picks each drop spot, and Fill
 * marks board cells as taken beforehand so that one drop completes a row, a column or both.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Jobs 3 and 4: dragging and dropping pieces, scoring, and clearing full lines.</summary>
public class PlayTests : GameTest
{
	/// <summary>
	/// Burst effects are found by their clone name among all sprites. A test expects one burst for
	/// each cleared line cell.
	/// </summary>
	static GameObject[] Bursts()
	{
		return Object.FindObjectsOfType<tk2dSprite>().Select(s => s.gameObject).Where(g => g.name == "breakhahaha(Clone)").ToArray();
	}

	static bool RowEmpty(int row) { return Enumerable.Range(0, 10).All(column => PositionManage.cube[row, column] == null); }

	static bool ColumnEmpty(int column) { return Enumerable.Range(0, 10).All(row => PositionManage.cube[row, column] == null); }

	[Fact]
	public void ADropOnFreeCellsSnapsScoresAndCannotBePickedUpAgain()
	{
		StartGame();
		Box piece = Tray()[0];
		// Nothing can be cleared on a fresh board, so the score after one drop equals the piece's
		// cell count.
		int cells = piece.transform.Cast<Transform>().Count();
		var (row, column) = Room(piece);

		Drop(piece, row, column);

		Assert.Equal(cells, PositionManage.Score);
		Assert.Equal(cells.ToString(), Object.FindObjectOfType<GameSceneColtrol>().NowScore.text);
		Assert.Equal(cells, Taken());
		Assert.Same(Cell(piece, "1").gameObject, PositionManage.cube[row, column]);
		Assert.Equal(0, Vector2.Distance(Tile(row, column), Cell(piece, "1").position), 4);
		Assert.Equal(1, Count("sound: drop"));

		// A placed piece must not follow a new drag: its cell "1" stays where it snapped.
		Vector3 placed = Cell(piece, "1").position;
		Run($"press {placed.x} {placed.y}");
		Run($"move 0 -4");
		Run($"release");
		Assert.Equal(placed, Cell(piece, "1").position);
		NoException();
	}

	[Fact]
	public void AFullRowClearsWithBurstsAndASound()
	{
		StartGame();
		Box piece = Tray()[0];
		var (row, column) = Room(piece);
		var covered = Covered(piece, row, column);
		// The rest of the row is filled, leaving free the cells the piece will cover, so the spot
		// Room chose stays valid and the drop completes the row.
		for (int j = 0; j < 10; j++)
			if (!covered.Contains((row, j))) Fill(row, j);

		Drop(piece, row, column);

		Assert.True(RowEmpty(row));
		Assert.Equal(10, Bursts().Length);
		Assert.Equal(10, Count("sound: clear"));
		Wait(0.5f);
		Assert.Empty(Bursts());
		NoException();
	}

	[Fact]
	public void ARefusedDropReturnsToItsSlotAndChangesNothing()
	{
		StartGame();
		Box[] tray = Tray();
		var (row, column) = Room(tray[0]);
		Drop(tray[0], row, column);
		int score = PositionManage.Score, taken = Taken();

		// This aims the second piece at cells the first now holds, so the drop is refused and the
		// piece slides back to its slot.
		Drop(tray[1], row, column);
		Wait(0.5f);
		Assert.Equal(Position("Factory1-2"), tray[1].transform.position);

		DropOffScreen(tray[2]);
		Wait(0.5f);
		Assert.Equal(Position("Factory1-3"), tray[2].transform.position);

		Assert.Equal(score, PositionManage.Score);
		Assert.Equal(taken, Taken());
		Assert.Equal(1, Count("sound: drop"));
		NoException();
	}

	[Fact]
	public void ARowAndAColumnFilledByOneDropBothClear()
	{
		StartGame();
		Box piece = Tray()[0];
		var (row, column) = Room(piece);
		var covered = Covered(piece, row, column);
		// The row and the column cross at (row, column), which the piece covers. Ten burst for
		// each line, and the crossing cell is counted in both, which gives the 20 expected.
		for (int i = 0; i < 10; i++)
		{
			if (!covered.Contains((row, i))) Fill(row, i);
			if (!covered.Contains((i, column))) Fill(i, column);
		}

		Drop(piece, row, column);

		Assert.True(RowEmpty(row));
		Assert.True(ColumnEmpty(column));
		Assert.Equal(20, Bursts().Length);
		NoException();
	}
}
