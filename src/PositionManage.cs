/*
 * Builds a 10 by 10 grid of background cells when the component starts. It clears the shared cube
 * table, files each child of BG into pos by its two-digit name, then moves every cell so the grid
 * sits edge to edge from the top-left cell's current position. Unity calls Start once, on the
 * first frame the component is enabled, and StartGameSceneControl's rotating coroutine enables
 * this component, so the layout waits for that call if the component starts disabled. Score, cube
 * and isgotoBG are static, so every instance and other scripts share them.
 */
using UnityEngine;



public class PositionManage : MonoBehaviour {


	/// <summary>
	/// Width of one cell in world units, taken from pos[0,0] and used as the horizontal step
	/// between columns.
	/// </summary>
	private float length;
	/// <summary>
	/// Height of one cell in world units, used as the vertical step; rows run downward, so each row
	/// sits this much lower.
	/// </summary>
	private float height;

	/// <summary>
	/// Parent whose children are the hundred cells; it must be assigned before Start runs, or the
	/// loop over its transform fails.
	/// </summary>
	public GameObject BG;

	
	/// <summary>
	/// Static, so its value is shared by all instances and outlives a scene reload; Start does not
	/// reset it.
	/// </summary>
	public static int Score = 0;

	/// <summary>
	/// Cell objects indexed [row, column], with row 0 at the top and column 0 at the left once
	/// Start has laid them out.
	/// </summary>
	public GameObject[,] pos = new GameObject[10,10];
	
	/// <summary>
	/// Same [row, column] shape as pos; Start sets every entry to null, so entries left from an
	/// earlier run are cleared.
	/// </summary>
	public static GameObject[,] cube = new GameObject[10,10];

	/// <summary>
	/// Static flag that Start sets to true; nothing in this class reads it.
	/// </summary>
	public static bool isgotoBG;








	void Start () {

		
		// Clear the static table first, because static arrays outlive the scene and would
		// otherwise keep old references.
		for (int i=0;i<10;i++)
		{
			for(int j=0;j<10;j++)
			{
				cube[i,j] = null;
			}
			
		}
		
		isgotoBG = true;

		//将BG里的子节点都存储在pos对象中
		foreach (Transform child in BG.transform)
		{

			// Names map digit by digit: the first digit is the row and the second the column, so
			// "37" goes to pos[3,7]. Names outside "00" to "99" are ignored, and when two children
			// share a name, the later one in hierarchy order wins.
			if(child.gameObject.name == "00")
			{
				pos[0,0] = child.gameObject;
			}
			
			if(child.gameObject.name == "01")
			{
				pos[0,1] = child.gameObject;
			}
			
			if(child.gameObject.name == "02")
			{
				pos[0,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "03")
			{
				pos[0,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "04")
			{
				pos[0,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "05")
			{
				pos[0,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "06")
			{
				pos[0,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "07")
			{
				pos[0,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "08")
			{
				pos[0,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "09")
			{
				pos[0,9] = child.gameObject;
			}			



			if(child.gameObject.name == "10")
			{
				pos[1,0] = child.gameObject;
			}

			if(child.gameObject.name == "11")
			{
				pos[1,1] = child.gameObject;
			}

			if(child.gameObject.name == "12")
			{
				pos[1,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "13")
			{
				pos[1,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "14")
			{
				pos[1,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "15")
			{
				pos[1,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "16")
			{
				pos[1,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "17")
			{
				pos[1,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "18")
			{
				pos[1,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "19")
			{
				pos[1,9] = child.gameObject;
			}				
			if(child.gameObject.name == "20")
			{
				pos[2,0] = child.gameObject;
			}
			
			if(child.gameObject.name == "21")
			{
				pos[2,1] = child.gameObject;
			}
			
			if(child.gameObject.name == "22")
			{
				pos[2,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "23")
			{
				pos[2,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "24")
			{
				pos[2,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "25")
			{
				pos[2,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "26")
			{
				pos[2,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "27")
			{
				pos[2,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "28")
			{
				pos[2,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "29")
			{
				pos[2,9] = child.gameObject;
			}
			
			
			if(child.gameObject.name == "30")
			{
				pos[3,0] = child.gameObject;
			}
			
			if(child.gameObject.name == "31")
			{
				pos[3,1] = child.gameObject;
			}
			
			if(child.gameObject.name == "32")
			{
				pos[3,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "33")
			{
				pos[3,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "34")
			{
				pos[3,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "35")
			{
				pos[3,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "36")
			{
				pos[3,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "37")
			{
				pos[3,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "38")
			{
				pos[3,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "39")
			{
				pos[3,9] = child.gameObject;
			}
			
			
			if(child.gameObject.name == "40")
			{
				pos[4,0] = child.gameObject;
			}
			
			if(child.gameObject.name == "41")
			{
				pos[4,1] = child.gameObject;
			}
			
			if(child.gameObject.name == "42")
			{
				pos[4,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "43")
			{
				pos[4,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "44")
			{
				pos[4,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "45")
			{
				pos[4,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "46")
			{
				pos[4,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "47")
			{
				pos[4,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "48")
			{
				pos[4,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "49")
			{
				pos[4,9] = child.gameObject;
			}
			
			
			if(child.gameObject.name == "50")
			{
				pos[5,0] = child.gameObject;
			}
			
			if(child.gameObject.name == "51")
			{
				pos[5,1] = child.gameObject;
			}
			
			if(child.gameObject.name == "52")
			{
				pos[5,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "53")
			{
				pos[5,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "54")
			{
				pos[5,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "55")
			{
				pos[5,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "56")
			{
				pos[5,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "57")
			{
				pos[5,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "58")
			{
				pos[5,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "59")
			{
				pos[5,9] = child.gameObject;
			}
			
			
			if(child.gameObject.name == "60")
			{
				pos[6,0] = child.gameObject;
			}
			
			if(child.gameObject.name == "61")
			{
				pos[6,1] = child.gameObject;
			}
			
			if(child.gameObject.name == "62")
			{
				pos[6,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "63")
			{
				pos[6,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "64")
			{
				pos[6,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "65")
			{
				pos[6,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "66")
			{
				pos[6,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "67")
			{
				pos[6,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "68")
			{
				pos[6,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "69")
			{
				pos[6,9] = child.gameObject;
			}
			
			
			if(child.gameObject.name == "70")
			{
				pos[7,0] = child.gameObject;
			}
			
			if(child.gameObject.name == "71")
			{
				pos[7,1] = child.gameObject;
			}
			
			if(child.gameObject.name == "72")
			{
				pos[7,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "73")
			{
				pos[7,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "74")
			{
				pos[7,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "75")
			{
				pos[7,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "76")
			{
				pos[7,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "77")
			{
				pos[7,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "78")
			{
				pos[7,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "79")
			{
				pos[7,9] = child.gameObject;
			}
			
			
			if(child.gameObject.name == "80")
			{
				pos[8,0] = child.gameObject;
			}
			
			if(child.gameObject.name == "81")
			{
				pos[8,1] = child.gameObject;
			}
			
			if(child.gameObject.name == "82")
			{
				pos[8,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "83")
			{
				pos[8,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "84")
			{
				pos[8,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "85")
			{
				pos[8,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "86")
			{
				pos[8,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "87")
			{
				pos[8,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "88")
			{
				pos[8,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "89")
			{
				pos[8,9] = child.gameObject;
			}
			
			
			if(child.gameObject.name == "90")
			{
				pos[9,0] = child.gameObject;
			}
			
			if(child.gameObject.name == "91")
			{
				pos[9,1] = child.gameObject;
			}
			
			if(child.gameObject.name == "92")
			{
				pos[9,2] = child.gameObject;
			}
			
			if(child.gameObject.name == "93")
			{
				pos[9,3] = child.gameObject;
			}
			
			if(child.gameObject.name == "94")
			{
				pos[9,4] = child.gameObject;
			}
			
			if(child.gameObject.name == "95")
			{
				pos[9,5] = child.gameObject;
			}
			
			if(child.gameObject.name == "96")
			{
				pos[9,6] = child.gameObject;
			}
			
			if(child.gameObject.name == "97")
			{
				pos[9,7] = child.gameObject;
			}
			
			if(child.gameObject.name == "98")
			{
				pos[9,8] = child.gameObject;
			}
			
			if(child.gameObject.name == "99")
			{
				pos[9,9] = child.gameObject;
			}			
		}
    


		// Cell size comes from pos[0,0] alone, so every cell is assumed to match it; world-space
		// bounds include the object's scale. If any of the hundred names was missing, that pos
		// entry stays null and the layout below throws when it reaches it.
		length = pos[0,0].GetComponent<Renderer>().bounds.size.x;
		height = pos[0,0].GetComponent<Renderer>().bounds.size.y;
		// The first pass stacks column 0 downward from pos[0,0], which keeps its own position and
		// anchors the grid. With pos[0,0] at (-2, 4, 0) and height 0.5, pos[3,0] ends at y = 4 - 3
		// * 0.5 = 2.5.
		for(int i=1;i<10;i++)
		{

			pos[i,0].transform.position = new Vector3(pos[i-1,0].transform.position.x,pos[i-1,0].transform.position.y - height,pos[i-1,0].transform.position.z);

		}
		
		
		
		// This pass must follow the first, because each row starts from the pos[i,0] just placed.
		// Each cell goes one length right of its left neighbour, at the same y and z. With length
		// 0.5, pos[3,2] lands at x = -2 + 2 * 0.5 = -1, y = 2.5.
		for(int i=0;i<10;i++)
		{

			for(int j=1;j<10;j++)
			{

				pos[i,j].transform.position = new Vector3(pos[i,j-1].transform.position.x+length,pos[i,j-1].transform.position.y,pos[i,j-1].transform.position.z);

				
			}
		}
		
		
	}
}
