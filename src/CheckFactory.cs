/*
 * Decides when no piece left in the tray can fit on the 10x10 board, then plays the end sequence.
 * checkover runs only once CheckFull.ifcheckfull is set. It casts a ray right from check1 and
 * steps 1.7 units past each hit, reaching up to three tray pieces before the object tagged "end".
 * For each piece, CheckGameOver reads its rotation and tag and scans PositionManage.cube for an
 * empty spot of that shape; when there is none it raises ifover through Gameover, which checkover
 * copies into a per-piece flag. Only when every piece found is flagged does reallyover play the
 * audio and call GameSceneColtrol.GameOver.
 */
using UnityEngine;
using System.Collections;

public class CheckFactory : MonoBehaviour {
	
	/// <summary>
	/// Set true by Update once the ray from check1 meets the "end" marker first; nothing in this
	/// class sets it back to false.
	/// </summary>
	public static bool isfactoryempty = false;
	/// <summary>
	/// Same as isfactoryempty, but for the ray from check2 and the "end2" marker.
	/// </summary>
	public static bool isfactory2empty;
	public AudioClip sound4;
	public GameObject check1;
	public GameObject check2;
	public GameObject end1;
	public GameObject end2;
	private Box.RotationState rotationstate;

	/// <summary>
	/// Raised by Gameover, then read and cleared by checkover after each CheckGameOver call, so a
	/// true value belongs to the piece just tested.
	/// </summary>
	private bool ifover;
	
	/// <summary>
	/// Each tag group counts every anchor (i,j) where all cells the shape would cover are null, and
	/// calls Gameover when the count is zero. Loop bounds keep every offset within 0..9: for tag
	/// "6" at zero, i and j run over 0..7, so i+2 and j+2 reach at most 9. A tag matching no group
	/// leaves ifover unchanged.
	/// </summary>
	private void CheckGameOver(GameObject hit)
	{
		
			
		// Exact quaternion equality, so a piece turned to any other angle leaves rotationstate at
		// its previous value.
		if(hit.transform.rotation==Quaternion.AngleAxis(0,Vector3.forward))
		{
			rotationstate=Box.RotationState.zero;}
		if(hit.transform.rotation==Quaternion.AngleAxis(90,Vector3.forward))
		{
			rotationstate=Box.RotationState.ninty;}
		if(hit.transform.rotation==Quaternion.AngleAxis(180,Vector3.forward))
		{
			rotationstate=Box.RotationState.enightteen;}
		if(hit.transform.rotation==Quaternion.AngleAxis(270,Vector3.forward))
		{
			rotationstate=Box.RotationState.twohandery;}
		
		// Single-cell pieces: the board counts as blocked only when all 100 cells are filled.
		if(hit.gameObject.tag=="1"||hit.gameObject.tag=="2")
		{
			int ii=0;
			for(int i=0;i<10;i++)
			{
				for(int j=0;j<10; j++)
				{
					if(PositionManage.cube[i,j]==null)
					{ii++;}
				}
			}
			if(ii==0)
			{
				Gameover();
			}
		}
		
		// Two-cell pieces: the scan along the pair stops one short, so j+1 or i+1 stays at 9 or
		// below.
		if(hit.gameObject.tag=="3"||hit.gameObject.tag=="7"||hit.gameObject.tag=="10")
		{	int jj=0;
			// zero and enightteen test the horizontal pair while ninty and twohandery test the
			// vertical one, as Box.OnMouseUp places these pieces, so rotation decides the axis.
			if(rotationstate==Box.RotationState.zero||rotationstate==Box.RotationState.enightteen)
			{
				for(int i=0;i<10;i++)
				{
					for(int j=0;j<9; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}
			
			else
			{
				for(int i=0;i<9;i++)
				{
					for(int j=0;j<10; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i+1,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}
			
		}
		// Three-cell corner pieces: each rotation anchors at the corner and reaches one cell along
		// each arm. At ninty, (i,j) needs (i,j+1) and (i-1,j), so i starts at 1 to keep i-1 at 0
		// or above.
		if(hit.gameObject.tag=="4"||hit.gameObject.tag=="5"||hit.gameObject.tag=="11")
		{		
			int jj=0;
			switch (rotationstate)
			{
			case Box.RotationState.zero:
				for(int i=0;i<9;i++)
				{
					for(int j=0;j<9; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null&&PositionManage.cube[i+1,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
				break;
			case Box.RotationState.ninty:
				for(int i=1;i<10;i++)
				{
					for(int j=0;j<9; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null&&PositionManage.cube[i-1,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
				break;
			case Box.RotationState.enightteen:
				for(int i=1;i<10;i++)
				{
					for(int j=1;j<10; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j-1]==null&&PositionManage.cube[i-1,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
				break;
			case Box.RotationState.twohandery:
				for(int i=0;i<9;i++)
				{
					for(int j=1;j<10; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j-1]==null&&PositionManage.cube[i+1,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
				break;
			}
			
		}
		// Five-cell corner with two arms of three cells: the same four anchor layouts as the
		// three-cell corner with a reach of two, so loops start at 2 or stop at 7 on each reaching
		// axis.
		if(hit.gameObject.tag=="6")
		{		int jj=0;
			switch (rotationstate)
			{
			case Box.RotationState.zero:
				for(int i=0;i<8;i++)
				{
					for(int j=0;j<8; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null&&PositionManage.cube[i,j+2]==null
						   &&PositionManage.cube[i+1,j]==null&&PositionManage.cube[i+2,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
				break;
			case Box.RotationState.ninty:
				for(int i=2;i<10;i++)
				{
					for(int j=0;j<8; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null&&PositionManage.cube[i,j+2]==null
						   &&PositionManage.cube[i-1,j]==null&&PositionManage.cube[i-2,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
				break;
			case Box.RotationState.enightteen:
				for(int i=2;i<10;i++)
				{
					for(int j=2;j<10; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j-1]==null&&PositionManage.cube[i,j-2]==null
						   &&PositionManage.cube[i-1,j]==null&&PositionManage.cube[i-2,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
				break;
			case Box.RotationState.twohandery:
				for(int i=0;i<8;i++)
				{
					for(int j=2;j<10; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j-1]==null&&PositionManage.cube[i,j-2]==null
						   &&PositionManage.cube[i+1,j]==null&&PositionManage.cube[i+2,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
				break;
			}
			
		}
		// Three-in-a-line pieces: zero and enightteen scan along the second index, ninty and
		// twohandery along the first.
		if(hit.gameObject.tag=="8"||hit.gameObject.tag=="9")
		{	int jj=0;		
			if(rotationstate==Box.RotationState.zero||rotationstate==Box.RotationState.enightteen)
			{
				for(int i=0;i<10;i++)
				{
					for(int j=0;j<8; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null&&PositionManage.cube[i,j+2]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}
			if(rotationstate==Box.RotationState.ninty||rotationstate==Box.RotationState.twohandery)
			{
				for(int i=0;i<8;i++)
				{
					for(int j=0;j<10; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i+1,j]==null&&PositionManage.cube[i+2,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}
			
		}
		// Four-cell zigzag: a half turn covers the same cells, so only two scans exist. At zero,
		// i=0 and j=1 need (0,1), (1,1), (1,0) and (2,0).
		if(hit.gameObject.tag=="12")
		{
			int jj=0;
			if(rotationstate==Box.RotationState.zero||rotationstate==Box.RotationState.enightteen)
			{
				for(int i=0;i<8;i++)
				{
					for(int j=1;j<10; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i+1,j]==null&&PositionManage.cube[i+1,j-1]==null&&PositionManage.cube[i+2,j-1]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}	
			if(rotationstate==Box.RotationState.ninty||rotationstate==Box.RotationState.twohandery)
			{
				for(int i=0;i<9;i++)
				{
					for(int j=0;j<8; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null&&PositionManage.cube[i+1,j+1]==null&&PositionManage.cube[i+1,j+2]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}
			
		}
		// Four-in-a-line: j<7 gives anchors 0..6, so j+3 ends at 9; that is 7 spots per line over
		// 10 lines, 70 in all.
		if(hit.gameObject.tag=="13")
		{	
			int jj=0;
			if(rotationstate==Box.RotationState.zero||rotationstate==Box.RotationState.enightteen)
			{
				for(int i=0;i<10;i++)
				{
					for(int j=0;j<7; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null&&PositionManage.cube[i,j+2]==null&&PositionManage.cube[i,j+3]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}	
		if(rotationstate==Box.RotationState.ninty||rotationstate==Box.RotationState.twohandery)
			{
				for(int i=0;i<7;i++)
				{
					for(int j=0;j<10; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i+1,j]==null&&PositionManage.cube[i+2,j]==null&&PositionManage.cube[i+3,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}
			
		}
		// Five-in-a-line: 6 spots per line, the last at index 5 covering 5..9.
		if(hit.gameObject.tag=="14")
		{
			int jj=0;
			if(rotationstate==Box.RotationState.zero||rotationstate==Box.RotationState.enightteen)
			{
				for(int i=0;i<10;i++)
				{
					for(int j=0;j<6; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null&&PositionManage.cube[i,j+2]==null&&PositionManage.cube[i,j+3]==null&&PositionManage.cube[i,j+4]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}	
			if(rotationstate==Box.RotationState.ninty||rotationstate==Box.RotationState.twohandery)
			{
				for(int i=0;i<6;i++)
				{
					for(int j=0;j<10; j++)
					{
						if(PositionManage.cube[i,j]==null&&PositionManage.cube[i+1,j]==null&&PositionManage.cube[i+2,j]==null&&PositionManage.cube[i+3,j]==null&&PositionManage.cube[i+4,j]==null)
						{jj++;}
					}
				}
				if(jj==0)
				{
					Gameover();
				}
			}
			
		}
		// 3x3 block, scanned the same way at every rotation: 8x8 = 64 candidate corners.
		if(hit.gameObject.tag=="15")
		{	int jj=0;
			for(int i=0;i<8;i++)
			{
				for(int j=0;j<8; j++)
				{
					if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null&&PositionManage.cube[i,j+2]==null&&PositionManage.cube[i+1,j+1]==null&&PositionManage.cube[i+1,j+2]==null
					   &&PositionManage.cube[i+1,j]==null&&PositionManage.cube[i+2,j]==null&&PositionManage.cube[i+2,j+1]==null&&PositionManage.cube[i+2,j+2]==null)
					{jj++;}
				}
			}
			if(jj==0)
			{
				Gameover();
			}
			
		}
		// 2x2 block: 9x9 = 81 candidate corners.
		if(hit.gameObject.tag=="16")
		{
			int jj=0;
			for(int i=0;i<9;i++)
			{
				for(int j=0;j<9; j++)
				{
					if(PositionManage.cube[i,j]==null&&PositionManage.cube[i,j+1]==null
					   &&PositionManage.cube[i+1,j+1]==null&&PositionManage.cube[i+1,j]==null)
					{jj++;}
				}
			}
			if(jj==0)
			{
				Gameover();
			}
			
		}
	}
	/// <summary>
	/// Only flags the result; checkover reads it and resets it to false after each piece.
	/// </summary>
	void Gameover()
	{

		ifover=true;
	}

	/// <summary>
	/// Results for the first, second and third tray pieces reached by checkover; true means
	/// CheckGameOver found no room for that piece.
	/// </summary>
	private bool ifhit1;
	private bool ifhit2;
	private bool ifhit3;




	/// <summary>
	/// Ends the game only when every piece found before the end marker is blocked. With two pieces,
	/// hit3 lands on "end" and both ifhit1 and ifhit2 must be set. Each new ray starts 1.7 units
	/// right of the piece just hit, because Physics2D.Raycast reports only the first collider along
	/// the ray.
	/// </summary>
	public void checkover()
	{
		if(CheckFull.ifcheckfull)
		{

			Ray2D ray=new Ray2D(new Vector3(
				check1.transform.position.x,check1.transform.position.y),new Vector3(1,0));
			RaycastHit2D hit=Physics2D.Raycast(ray.origin,ray.direction,100);
			// A first hit on "end" means the tray is empty, so nothing is tested and only the
			// flags are reset.
			if(hit.transform.gameObject.tag!="end")
			{
			 CheckGameOver(hit.transform.gameObject);

				if(ifover)
				{ifhit1=true;//记录下当前是否可放
				ifover=false;
				}	
				Ray2D ray2=new Ray2D(new Vector3(
					hit.transform.position.x+1.7f,hit.transform.position.y),new Vector3(1,0));
				RaycastHit2D hit2=Physics2D.Raycast(ray2.origin,ray2.direction,100);
				if(hit2.transform.gameObject.tag=="end")//若射线碰到结束点
				{
					if(ifhit1)
					{
					    Debug.Log(1111);
						// StartCoroutine with a string looks the coroutine up by name, so renaming
						// reallyover breaks this call without a compile error.
						StartCoroutine("reallyover");}	//则结束游戏
				}
				else
				{
					CheckGameOver(hit2.transform.gameObject);
					if(ifover)
					{ifhit2=true;
						ifover=false;
					}
					Ray2D ray3=new Ray2D(new Vector3(
						hit2.transform.position.x+1.7f,hit2.transform.position.y),new Vector3(1,0));
					RaycastHit2D hit3=Physics2D.Raycast(ray3.origin,ray3.direction,100);
					if(hit3.transform.gameObject.tag=="end")
					{
						if(ifhit1&&ifhit2)
						{
						Debug.Log(2222);
							StartCoroutine("reallyover");}	
					}
					else
					{		
						CheckGameOver(hit3.transform.gameObject);
						if(ifover)
						{ifhit3=true;
							ifover=false;
						}
						// With three pieces all three must be blocked; no ray looks beyond the
						// third.
						if(ifhit1&&ifhit2&&ifhit3)
						{
						   Debug.Log(33333);
							StartCoroutine("reallyover");}	
					}
				}

			}
				// Reset on every call whatever the outcome, so one check's results never carry
				// into the next.
				ifhit1=false;
				ifhit2=false;
				ifhit3=false;
		}
	}


	/// <summary>
	/// Each frame, a ray from each check point reports the first object to its right. The marker is
	/// hit first only when no piece lies in between, which marks that tray row as empty.
	/// </summary>
	void Update () {
	
		Ray2D ray=new Ray2D(new Vector3(check1.transform.position.x,check1.transform.position.y)
			,new Vector3(1,0));
		RaycastHit2D hit=Physics2D.Raycast(ray.origin,ray.direction,100);
		if(hit.transform.gameObject.tag=="end")
		{isfactoryempty=true;
		}
		
		Ray2D ray2=new Ray2D(new Vector3(check2.transform.position.x,check2.transform.position.y)
			,new Vector3(1,0));
		RaycastHit2D hit2=Physics2D.Raycast(ray2.origin,ray2.direction,100);
		if(hit2.transform.gameObject.tag=="end2")
		{isfactory2empty=true;}}
	IEnumerator realover()
	{
		yield return new WaitForSeconds(0.7f);
		StartCoroutine("reallyover");
	}
	/// <summary>
	/// Starts Music, then runs GameSceneColtrol.GameOver 0.5 s later, so the sound begins before
	/// the end screen animates.
	/// </summary>
	IEnumerator reallyover()
	{ 
		StartCoroutine("Music");
		yield return new WaitForSeconds(0.5f);
		GameSceneColtrol.GameOver();
		
	}
	IEnumerator Music()
	{	audio.Play();
		
		yield return new WaitForSeconds(0.4f);
	}

}
