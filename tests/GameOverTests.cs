using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Jobs 5, 6 and 7: game over, the best score, Home and Again.</summary>
public class GameOverTests : GameTest
{
	/// <summary>
	/// With only 3x3 squares supplied, leaves rows 0-2 by columns 0-2 free and every third cell
	/// elsewhere, then drops the first square there: no square fits after it and no line is full.
	/// </summary>
	void DropTheLastSquareThatFits()
	{
		SupplyOnly(c => c.cube15);
		StartGame();
		for (int row = 0; row < 10; row++)
			for (int column = 0; column < 10; column++)
				if ((row + column) % 3 != 0 && (row > 2 || column > 2)) Fill(row, column);
		Box square = Tray()[0];
		var shape = Shape(square);
		Drop(square, -shape.Min(s => s.row), -shape.Min(s => s.column));
	}

	static GameSceneColtrol Labels() { return Object.FindObjectOfType<GameSceneColtrol>(); }

	[Fact]
	public void ADropThatLeavesNoRoomEndsTheGame()
	{
		DropTheLastSquareThatFits();
		Assert.Equal(9, PositionManage.Score);

		Wait(2.5f);

		Assert.Equal(1, Count("sound: gameover"));
		Assert.Equal(1, Alpha("OverBg"));
		Assert.Equal(180, Globe(), 3);
		Assert.Equal("9", Labels().NowScoreOfGameover.text);
		Assert.Equal("9", Labels().HighScoreOfGameOver.text);
		NoException();
	}

	[Fact]
	public void TheBestScoreIsSavedAndShownWhenTheGameStartsAgain()
	{
		DropTheLastSquareThatFits();
		Wait(2.5f);
		Assert.Equal("9", Labels().HighScore.text);

		string copy = prefsFile + ".copy";
		File.Copy(prefsFile, copy);
		Environment("SSWPREFS_FILE", copy);
		PositionManage.Score = 0;
		GameSceneColtrol.isgameover = false;
		Program.Start();
		Wait(0.1f);
		File.Delete(copy);

		Assert.Equal("9", Labels().HighScore.text);
	}

	static void Environment(string name, string value) { System.Environment.SetEnvironmentVariable(name, value); }

	/// <summary>Places a piece, presses the button and checks the fade, then the new scene's score and board.</summary>
	void PlaceAPieceThenPress(string button)
	{
		StartGame();
		var (row, column) = Room(Tray()[0]);
		Drop(Tray()[0], row, column);

		Run($"click {button}");
		Wait(0.3f);
		Assert.InRange(Alpha("Baffle"), 0.3f, 0.7f);
		Wait(0.5f);

		Assert.Equal(0, PositionManage.Score);
		Assert.Equal(0, Taken());
	}

	[Fact]
	public void HomeFadesAndBuildsTheSceneAgainAtTheTitle()
	{
		PlaceAPieceThenPress("Home");
		Assert.Empty(Object.FindObjectsOfType<Box>());
		Assert.Equal(0, Globe(), 3);
		StartGame();
		Assert.Equal(3, Tray().Length);
		NoException();
	}

	[Fact]
	public void AgainFadesAndBuildsTheSceneAgainStraightIntoPlay()
	{
		PlaceAPieceThenPress("Again");
		Assert.Null(GameObject.Find("StartGame"));
		Assert.Equal(90, Globe(), 3);
		Wait(1.5f);
		Assert.Equal(3, Tray().Length);
		NoException();
	}

	/// <summary>The board keeps vertical pairs free and no horizontal pair; the game-over test then runs on the tray.</summary>
	void JudgeTwoCellPiecesTurnedTo(params float[] angles)
	{
		SupplyOnly(c => c.cube3);
		StartGame();
		Box[] tray = Tray();
		for (int i = 0; i < 3; i++) tray[i].transform.rotation = Quaternion.AngleAxis(angles[i], Vector3.forward);
		for (int row = 0; row < 10; row++)
			for (int column = 1; column < 10; column += 2) Fill(row, column);
		CheckFull.ifcheckfull = true;
		Object.FindObjectOfType<CheckFactory>().checkover();
		Wait(1.5f);
	}

	[Fact]
	public void ATwoCellPieceAt270IsJudgedVertical()
	{
		JudgeTwoCellPiecesTurnedTo(270, 270, 270);
		Assert.Equal(0, Count("sound: gameover"));
		Assert.Equal(0, Alpha("OverBg"));
	}

	[Fact]
	public void RoomForAPieceOtherThanTheFirstKeepsTheGameGoing()
	{
		JudgeTwoCellPiecesTurnedTo(0, 90, 90);
		Assert.Equal(0, Count("sound: gameover"));
		Assert.Equal(0, Alpha("OverBg"));
	}
}
