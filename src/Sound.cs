/*
 * Toggles global audio on each click: at full volume it mutes and shows sprite 3, and at any other
 * volume it restores full volume and shows sprite 4.
 */
using UnityEngine;

public class Sound : MonoBehaviour {

	public tk2dSprite ssssss;

	public tk2dUIItem sound;

	

	void OnEnable()
	{
		sound.OnClick += Sound_OnClick;
	}
	
	void OnDisable()
	{
		sound.OnClick -= Sound_OnClick;

	}
	
	void Sound_OnClick () {

		if(AudioListener.volume == 1f)
		{
			ssssss.GetComponent<tk2dSprite>().SetSprite(3);
			AudioListener.volume = 0;

		}
		else
		{
			ssssss.GetComponent<tk2dSprite>().SetSprite(4);
			AudioListener.volume = 1f;

		}
	}
}
