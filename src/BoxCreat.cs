/*
 * Spawns boxes and moves them into place, driven by static flags that other scripts set in
 * CheckFactory and PositionManage. When the refill flag is raised, Update calls Creat, which
 * clones one randomly chosen prefab out of sixteen at each of three spawn points and keeps the
 * clones in temp1 to temp3. When the move flag is raised and PositionManage.isgotoBG is true,
 * ChangePosition tweens those same three clones to three destination points. Each flag is cleared
 * after it is handled, so it triggers only once per raise, and a move acts on whatever Creat
 * produced last.
 */
using UnityEngine;

public class BoxCreat : MonoBehaviour {
	/// <summary>
	/// Spawn points: the clones from the first, second and third switch in Creat start at these
	/// positions.
	/// </summary>
	public GameObject Factory1;
	public GameObject Factory2;
	public GameObject Factory3;
	/// <summary>
	/// Destinations for ChangePosition, paired in order with Factory1 to Factory3 (temp1 goes to
	/// factory11, and so on).
	/// </summary>
	public GameObject factory11;
	public GameObject factory12;
	public GameObject factory13;
	/// <summary>
	/// Prefab pool of sixteen; Creat picks each entry with equal odds, independently for each spawn
	/// point, so repeats across the three points are possible.
	/// </summary>
	public GameObject cube1;
	public GameObject cube2;
	public GameObject cube3;
	public GameObject cube4;
	public GameObject cube5;
	public GameObject cube6;
	public GameObject cube7;
	public GameObject cube8;
	public GameObject cube9;
	public GameObject cube10;
	public GameObject cube11;
	public GameObject cube12;
	public GameObject cube13;
	public GameObject cube14;
	public GameObject cube15;
	public GameObject cube16;
	/// <summary>
	/// Latest clone per spawn point. Each Creat call replaces the reference without destroying the
	/// previous clone, so only the newest three can be moved.
	/// </summary>
	GameObject temp1;
	GameObject temp2;
	GameObject temp3;
	/// <summary>
	/// The spawn check runs before the move check, so if both flags are set in the same frame, the
	/// boxes just created are the ones that get moved.
	/// </summary>
	void Update () {
		if(CheckFactory.isfactory2empty){
			Creat();
			// Cleared after spawning so the next frame does not create another set of three.
			CheckFactory.isfactory2empty = false;
		}

		// This flag is cleared even when isgotoBG is false, so a move request raised while
		// isgotoBG is false is dropped rather than held until isgotoBG becomes true.
		if(CheckFactory.isfactoryempty){
				if(PositionManage.isgotoBG){
					ChangePosition();
				}
				CheckFactory.isfactoryempty = false;
		}

		
	}
	/// <summary>
	/// Runs three identical switches, one per spawn point. Each switch clones the chosen prefab and
	/// then copies the spawn point's world position onto the clone, which overrides the prefab's
	/// own position.
	/// </summary>
	void Creat(){
		// The integer overload of Random.Range excludes its upper bound, so a is 1 to 16 and
		// always matches one case; for example, a = 16 clones cube16. Raising the bound to 18
		// would produce 17, which no case handles, and temp1 would keep its old value.
		int a = Random.Range(1 , 17);
		switch(a)
		{
		case 1:
			temp1 = Object.Instantiate(cube1) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 2:
			temp1 = Object.Instantiate(cube2) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 3:
			temp1 = Object.Instantiate(cube3) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 4:
			temp1 = Object.Instantiate(cube4) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 5:
			temp1 = Object.Instantiate(cube5) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 6:
			temp1 = Object.Instantiate(cube6) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 7:
			temp1 = Object.Instantiate(cube7) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 8:
			temp1 = Object.Instantiate(cube8) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 9:
			temp1 = Object.Instantiate(cube9) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 10:
			temp1 = Object.Instantiate(cube10) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 11:
			temp1 = Object.Instantiate(cube11) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 12:
			temp1 = Object.Instantiate(cube12) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 13:
			temp1 = Object.Instantiate(cube13) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 14:
			temp1 = Object.Instantiate(cube14) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 15:
			temp1 = Object.Instantiate(cube15) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		case 16:
			temp1 = Object.Instantiate(cube16) as GameObject;
			temp1.transform.position = Factory1.transform.position;
			break;
		}//Factory1
		// The value is drawn independently of a, so Factory2 can get the same prefab as Factory1.
		int b = Random.Range(1 , 17);
		switch(b)
		{
		case 1:
			temp2 = Object.Instantiate(cube1) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 2:
			temp2 = Object.Instantiate(cube2) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 3:
			temp2 = Object.Instantiate(cube3) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 4:
			temp2 = Object.Instantiate(cube4) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 5:
			temp2 = Object.Instantiate(cube5) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 6:
			temp2 = Object.Instantiate(cube6) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 7:
			temp2 = Object.Instantiate(cube7) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 8:
			temp2 = Object.Instantiate(cube8) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 9:
			temp2 = Object.Instantiate(cube9) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 10:
			temp2 = Object.Instantiate(cube10) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 11:
			temp2 = Object.Instantiate(cube11) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 12:
			temp2 = Object.Instantiate(cube12) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 13:
			temp2 = Object.Instantiate(cube13) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 14:
			temp2 = Object.Instantiate(cube14) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 15:
			temp2 = Object.Instantiate(cube15) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		case 16:
			temp2 = Object.Instantiate(cube16) as GameObject;
			temp2.transform.position = Factory2.transform.position;
			break;
		}//Factory2
		// The same 1 to 16 range applies here, and the result fills temp3 for the third
		// destination.
		int c = Random.Range(1 , 17);
		switch(c)
		{
		case 1:
			temp3 = Object.Instantiate(cube1) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 2:
			temp3 = Object.Instantiate(cube2) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 3:
			temp3 = Object.Instantiate(cube3) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 4:
			temp3 = Object.Instantiate(cube4) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 5:
			temp3 = Object.Instantiate(cube5) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 6:
			temp3 = Object.Instantiate(cube6) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 7:
			temp3 = Object.Instantiate(cube7) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 8:
			temp3 = Object.Instantiate(cube8) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 9:
			temp3 = Object.Instantiate(cube9) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 10:
			temp3 = Object.Instantiate(cube10) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 11:
			temp3 = Object.Instantiate(cube11) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 12:
			temp3 = Object.Instantiate(cube12) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 13:
			temp3 = Object.Instantiate(cube13) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 14:
			temp3 = Object.Instantiate(cube14) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 15:
			temp3 = Object.Instantiate(cube15) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		case 16:
			temp3 = Object.Instantiate(cube16) as GameObject;
			temp3.transform.position = Factory3.transform.position;
			break;
		}//Factory3
	}
	/// <summary>
	/// Requires Creat to have run at least once, since temp1 to temp3 are only assigned there. The
	/// three tweens start in the same frame and share a duration, so the boxes arrive together.
	/// </summary>
	void ChangePosition(){
		// An iTween hash with a position target and a one-second time moves temp1 from wherever it
		// currently is to factory11, using the destination's position as read at this call.
		iTween.MoveTo(temp1 , iTween.Hash("position" , factory11.transform.position , "time" , 1.0f));
		iTween.MoveTo(temp2 , iTween.Hash("position" , factory12.transform.position , "time" , 1.0f));
		iTween.MoveTo(temp3 , iTween.Hash("position" , factory13.transform.position , "time" , 1.0f));
	}

}
