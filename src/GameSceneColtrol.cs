/*
 * Runs the game scene's interface: score and high-score text, the Home, Again and share buttons,
 * and scene reloads behind a fading Baffle. It also holds the static GameOver that CheckFactory
 * calls to show the end screen. The high score persists through SSWPrefs under the "Highest" key.
 */
using UnityEngine;
using System.Collections;

public class GameSceneColtrol : MonoBehaviour {

	public static bool isgameover=false;
	public static bool isagain=false;//Set by Again, so the reloaded scene skips its start screen and play begins at once.
	public AudioClip sound4;
	public AudioClip sound;
	public tk2dTextMesh NowScore;
	public tk2dTextMesh NowScoreOfGameover;
	public tk2dTextMesh HighScoreOfGameOver;
	public tk2dTextMesh HighScore;
	public tk2dUIItem Home;
	public tk2dUIItem Again;
	public tk2dUIItem share;
	public GameObject Baffle;
	public GameObject GameStartScene;
	void Start()
	{
		SSWPrefs.Init("14440");
	    iTween.FadeTo(Baffle,0,0);
		Baffle.SetActive(true);
		HighScore.text=string.Empty+SSWPrefs.GetInt("Highest");

		// A reload through Again skips the start screen: the earth turns straight to 90 degrees,
		// and the board and checker components are enabled at once.
		if(isagain)
		{isagain=false;
			GameStartScene.SetActive(false);
			iTween.RotateTo(GameObject.FindGameObjectWithTag("earth"),new Vector3(0,0,90),0);
			FindObjectOfType<PositionManage>().enabled=true;
			FindObjectOfType<CheckFactory>().enabled=true;
		}
	}
	/// <summary>
	/// Handlers are added here and removed in OnDisable, so a re-enabled object never subscribes
	/// twice.
	/// </summary>
	void OnEnable()
	{
		Home.OnClick+=Home_OnClick;
		Again.OnClick+=Again_OnClick;
		share.OnClick+=share_OnClick;
	}
	void OnDisable()
	{
		
		Home.OnClick-=Home_OnClick;
		Again.OnClick-=Again_OnClick;
		share.OnClick-=share_OnClick;
	}
	void share_OnClick ()
	{
		EasySDK.CallShare("我在天天爱消除俄罗斯版中得到"+SSWPrefs.GetInt("Highest")+"分，快来超越我吧","我在天天爱消除俄罗斯版中得到"+SSWPrefs.GetInt("Highest")+"分，快来超越我吧");
	}
 void Home_OnClick()
	{audio.PlayOneShot(sound);
		StartCoroutine("ChangeScene");
		PositionManage.Score=0;
	}
	
	void Again_OnClick()
	{ audio.PlayOneShot(sound);
		StartCoroutine("ChangeScene2");
	}
	
	IEnumerator ChangeScene()
	{iTween.FadeTo(Baffle,1,0.6f);
		yield return new WaitForSeconds(0.6f);
		iTween.FadeTo(Baffle,0,0.6f);
	    Application.LoadLevel("1010");
	}
	
	IEnumerator ChangeScene2()
	{iTween.FadeTo(Baffle,1,0.6f);
		yield return new WaitForSeconds(0.6f);
		PositionManage.Score=0;
		Application.LoadLevel("1010");
		// Application.LoadLevel completes the load after this call rather than inside it, and
		// isagain is static, so the new scene's Start still sees it set.
		isagain=true;
		iTween.FadeTo(Baffle,0,0.6f);
		yield return new WaitForSeconds(0.6f);
	}
	
	public static void GameOver()//游戏结束时的针对地球等动画控制
	{
		iTween.FadeTo(GameObject.Find("OverBg"),1,1);
		GameObject earth=GameObject.FindGameObjectWithTag("earth");
		iTween.RotateTo(earth,new Vector3(0,0,180),1);
		GameObject.Find("OverBg").GetComponent<tk2dSprite>().SortingOrder=1;
		earth.GetComponent<tk2dSprite>().SortingOrder=2;//改变指定物体的层级。
		isgameover=true;
	}
	
	void Update ()
	{   
		NowScore.text=string.Empty+PositionManage.Score;
		NowScoreOfGameover.text=string.Empty+PositionManage.Score;



		// Written as soon as the current score passes it, so the high score is saved during play,
		// not only at game over.
		if(SSWPrefs.GetInt("Highest")<PositionManage.Score)
		{SSWPrefs.SetInt("Highest",PositionManage.Score);
		}
		if(isgameover)//当游戏结束时进行所有文本分数的处理
		{
			HighScore.text=string.Empty+SSWPrefs.GetInt("Highest");
			HighScoreOfGameOver.text=HighScore.text;
		}

	}

}
