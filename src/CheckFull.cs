/*
 * Clears full lines on the 10x10 board when the mouse is released on this object. Check counts
 * filled cells in row a and column a together. When a count reaches 10, every cube in that line is
 * scaled up, given a particle and destroyed. DestroyLater plays sound3 and removes the particle
 * 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class CheckFull : MonoBehaviour {
	
	public GameObject breakhahaha;
	public AudioClip sound3;
	public static bool ifcheckfull=false;
	void OnMouseUp() 
	{ 
		Check();
		Debug.Log(ifcheckfull);

	}
	IEnumerator DestroyLater (GameObject particle)//等待一定时间后，再执行相应操作，讲cube爆炸动画全部播放。
	{ audio.PlayOneShot(sound3);
		yield return new WaitForSeconds(0.5f);
		Destroy(particle);

	}
	IEnumerator ww ()
	{
		yield return new WaitForSeconds(0f);
	}

	public void Check()//检测一行上的cube是否全部生成
	{
		int i=0;
		int j=0;
		for(int a=0;a<10;a++)
		{
			for (int b=0;b<10 ;b++)
			{
				// i grows at most once per b, so it can equal 10 only at b=9, after all of row a
				// was seen.
				if(PositionManage.cube[a,b]!=null)
				{i++;}
				if(i==10)//若是则进行操作
				{
				
					for (int kk=0;kk<10;kk++)
					{
					  iTween.ScaleTo(PositionManage.cube[a,kk],new Vector3(1.3f,1.3f,1),1);//缩放到指定比例
					    GameObject particle=Instantiate(breakhahaha)as GameObject;//产生爆炸特效
						particle.transform.position=PositionManage.cube[a,kk].transform.position;
					  Destroy(PositionManage.cube[a,kk]);//销毁cube
					    StartCoroutine("DestroyLater",particle);//等待一段时间后开始下一步
					     
					}
					ifcheckfull=true;
				}
					else
				{
					ifcheckfull=true;
				}





				// Indices swapped, so j counts column a in step with row a.
				if(PositionManage.cube[b,a]!=null)
				{j++;}
				if(j==10)
				{
					
					for (int k=0;k<10;k++)
					{
						iTween.ScaleTo(PositionManage.cube[k,a],new Vector3(1.3f,1.3f,1),1);
						GameObject particle=Instantiate(breakhahaha)as GameObject;
						particle.transform.position=PositionManage.cube[k,a].transform.position;
						Destroy(PositionManage.cube[k,a]);
						StartCoroutine("DestroyLater",particle);
					}
					ifcheckfull=true;
				}
				else
				{
					ifcheckfull=true;
				}
				
				
			}
			i=0;
			j=0;
		}
		
		
		
		
	}
	
}
