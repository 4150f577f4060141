/*
 * Drives the title screen. Start calls SSWPrefs.Init and iTween.Init, then makes Baffle
 * transparent and active, while OnEnable and OnDisable pair each button subscription with its
 * removal. Pressing start plays sound1 and runs rotating, which turns Earth to 90 degrees over one
 * second and then enables PositionManage and CheckFactory. Share sends a message holding the saved
 * Highest value through EasySDK.
 */
using UnityEngine;
using System.Collections;

public class StartGameSceneControl : MonoBehaviour {

	public tk2dUIItem StartGame;
	public tk2dUIItem sound;
	public tk2dUIItem highscore;
	public tk2dUIItem share;
	public tk2dUIItem fankui;


	public GameObject Baffle;
	public GameObject GameScene;

	public GameObject Earth;

	public AudioClip sound1;


	

	// Use this for initialization
	void Start () {
		SSWPrefs.Init("14440");
		iTween.Init (Earth);
		iTween.FadeTo (Baffle, 0f, 0f);
		Baffle.SetActive (true);


	}
	



	void OnEnable () {
		StartGame.OnClick += Start_OnClick;
		share.OnClick += Share_OnClick;
		fankui.OnClick += Fankui_OnClick;
		highscore.OnClick += highscore_OnClick;


	}
	void OnDisable()
	{
		StartGame.OnClick -= Start_OnClick;
		share.OnClick -= Share_OnClick;
		fankui.OnClick -= Fankui_OnClick;
		highscore.OnClick -= highscore_OnClick;


	}
	void Start_OnClick()
	{
		StartCoroutine("rotating");
		audio.PlayOneShot(sound1);
	}

	void Share_OnClick()
	{
		
		EasySDK.CallShare("我在天天爱消除俄罗斯版中得到" + SSWPrefs.GetInt("Highest") + "分，快来超越我吧","我在天天爱消除俄罗斯版中得到"  + SSWPrefs.GetInt("Highest") + "分，快来超越我吧");
		
	}
	void Fankui_OnClick()
	{
		
		EasySDK.CallFeedBack();
	}
	void highscore_OnClick()
	{
		
	}

	private IEnumerator rotating()
	{
		iTween.RotateTo (Earth, new Vector3(0f,0f,90f), 1f);
		// Waits the same one second as the rotation, so the grid is built only after Earth has
		// finished turning.
		yield return new WaitForSeconds (1f);
		FindObjectOfType<PositionManage>().enabled = true;
		FindObjectOfType<CheckFactory>().enabled = true;
	}

	private IEnumerator ChangeScene()
	{
		iTween.FadeTo (Baffle, 1f, 0.6f);
		
		yield return new WaitForSeconds (0.6f);
		gameObject.SetActive (false);
		GameScene.SetActive (true);
		iTween.FadeTo (Baffle, 0f, 0.6f);
	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
