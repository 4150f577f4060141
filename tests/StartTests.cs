/*
 * Checks the title's Start and the board and pieces it lays out. It also checks that once the tray
 * has been emptied, the three waiting pieces move in and three new ones take their place
 * off-screen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Jobs 1 and 2: the title's Start, the board's layout and the supply of pieces.</summary>
public class StartTests : GameTest
{
	[Fact]
	public void StartTurnsTheGlobeThenLaysOutTheBoardAndFillsTheTray()
	{
		Wait(0.5f);
		Assert.Empty(Object.FindObjectsOfType<Box>());
		// Before Start, tiles "00" and "99" share a position, so the board has not been laid out
		// yet.
		Assert.Equal(Position("00"), Position("99"));

		StartGame();

		Assert.Equal(90, Globe(), 3);
		// Tiles are 0.75 apart from (-3.375, 4.5). For example, (9, 9) lies at (3.375, -2.25).
		for (int row = 0; row < 10; row++)
			for (int column = 0; column < 10; column++)
				Assert.Equal(new Vector3(-3.375f + 0.75f * column, 4.5f - 0.75f * row, 0), Tile(row, column));
		Box[] tray = Tray(), waiting = Waiting();
		Assert.Equal(3, tray.Length);
		Assert.Equal(3, waiting.Length);
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(Position("Factory1-" + (i + 1)), tray[i].transform.position);
			Assert.Equal(Position("Factory2-" + (i + 1)), waiting[i].transform.position);
		}
		foreach (Box piece in tray.Concat(waiting))
		{
			Assert.InRange(int.Parse(piece.gameObject.tag), 1, 16);
			float angle = piece.transform.rotation.eulerAngles.z;
			// Each piece must be turned by a whole multiple of 90 degrees, to within 0.001.
			Assert.Equal(0, Math.Abs(angle - 90 * Math.Round(angle / 90)), 3);
		}
		NoException();
	}

	[Fact]
	public void PlacingTheWholeTrayBringsTheWaitingPiecesWhichReturnToTheirOwnSlots()
	{
		StartGame();
		Box[] waiting = Waiting();
		foreach (Box piece in Tray())
		{
			var (row, column) = Room(piece);
			Drop(piece, row, column);
		}
		// The waiting pieces become the new tray, and three new pieces wait off-screen.
		Wait(1.1f);

		Assert.Equal(waiting, Tray());
		Assert.Equal(3, Waiting().Length);
		Assert.Empty(Waiting().Intersect(waiting));
		for (int i = 0; i < 3; i++)
		{
			DropOffScreen(waiting[i]);
			Wait(0.5f);
			Assert.Equal(Position("Factory1-" + (i + 1)), waiting[i].transform.position);
		}
		NoException();
	}
}
