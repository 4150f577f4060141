/*
 * Checks the sound, share and feedback buttons and a drifting cloud through the start's commands,
 * reading the results from the listener's volume, a sprite's id and the printed log. Each test
 * lets a tenth of a second pass before it looks anything up.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 8, 9 and 10: the sound button, share and feedback, and the clouds.</summary>
public class ExtrasTests : GameTest
{
	[Fact]
	public void TheSoundButtonMutesThenUnmutes()
	{
		Wait(0.1f);
		tk2dSprite sprite = GameObject.Find("sound").GetComponent<tk2dSprite>();

		// The first click mutes and shows sprite 3; the second restores volume 1 and sprite 4.
		Run($"click sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(3, sprite.spriteId);

		Run($"click sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(4, sprite.spriteId);
	}

	[Fact]
	public void ShareSendsTheBestScore()
	{
		Wait(0.1f);
		Run($"click share");
		Assert.Contains("EasySDK share: 我在天天爱消除俄罗斯版中得到0分，快来超越我吧", Printed);

		StartGame();
		Box piece = Tray()[0];
		var (row, column) = Room(piece);
		Drop(piece, row, column);
		Wait(0.1f);
		Run($"click GameShare");
		Assert.Contains("EasySDK share: 我在天天爱消除俄罗斯版中得到" + PositionManage.Score + "分", Printed);
	}

	[Fact]
	public void FeedbackIsAskedFor()
	{
		Wait(0.1f);
		Run($"click fankui");
		Assert.Equal(1, Count("EasySDK feedback requested"));
	}

	[Fact]
	public void ACloudDriftsLeftAndWrapsToTheRight()
	{
		Wait(0.1f);
		Transform cloud = GameObject.Find("Cloud1").transform;
		Vector3 start = cloud.position;
		Wait(1);
		Assert.Equal(start.x - 0.4f, cloud.position.x, 3);

		// The cloud is set just left of where it wraps. Half a second later it must be back near x
		// 5, at some height from 3.5 to 7, with z kept.
		cloud.position = new Vector3(-5.45f, start.y, start.z);
		Wait(0.5f);
		Assert.InRange(cloud.position.x, 5, 5.2f);
		Assert.InRange(cloud.position.y, 3.5f, 7);
		Assert.Equal(start.z, cloud.position.z);
	}
}
