/*
 * Runs one draggable puzzle piece built from child cells. On spawn it picks a random quarter-turn
 * and works out which of three factory slots it came from. Pressing the mouse enlarges the piece
 * and starts a coroutine that keeps it under the cursor. Releasing it either tweens it back to its
 * slot or snaps it onto a 10x10 board. To place it, the code finds the board anchor nearest the
 * child named "1", then uses the tag and rotationstate to check that every cell the piece would
 * cover is inside the board and empty in the static PositionManage.cube grid. Every release then
 * calls CheckFull.Check, and CheckFactory.checkover runs 0.6 seconds later.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The object needs a Collider2D, because Unity sends OnMouseDown and OnMouseUp through it and
/// MovetoBG disables it. It also needs an AudioSource reachable through the audio property. Each
/// child needs a tk2dSprite and a name such as "1", "2" and so on, because the child's name decides
/// which board cell it takes.
/// </summary>
public class Box : MonoBehaviour {
	//西格玛最小差值
	float min;
	//记录最小坐标位
	int xx;
	int yy;

	//创建图片位置的二维数组
	public float[,] distance = new float[10,10];
	/// <summary>
	/// Set to the child named "1" during OnMouseUp, and it keeps its last value between releases.
	/// </summary>
	GameObject firstgameobject;
	/// <summary>
	/// Home position that MoveBack tweens to. It is chosen once in Start and is not changed by any
	/// drag.
	/// </summary>
	Vector3 OriginalPosition;
	/// <summary>
	/// Quarter-turn picked by RandomRotation. OnMouseUp uses it to decide which way each child's
	/// cell offset points, so it must always agree with the rotation actually applied to transform.
	/// </summary>
	RotationState rotationstate;
	/// <summary>
	/// Public flag set true when the piece is pressed. Nothing in this class reads it or clears it.
	/// </summary>
	public bool iffull = false;
	/// <summary>
	/// Clip played once by MovetoBG when a placement succeeds.
	/// </summary>
	public AudioClip sound2;

	/// <summary>
	/// The four quarter-turn states, which RandomRotation maps in order to 0, 90, 180 and 270
	/// degrees about the z axis. Every switch in OnMouseUp names these members, so changing them
	/// touches all of those branches.
	/// </summary>
	public enum RotationState{
		zero,
		ninty,
		enightteen,
		twohandery
     }
	// Use this for initialization
	void Start () {
		//给图块做一个随机旋转
		RandomRotation ();

		// The distance from Factory1-1 to Factory2-1 is the reference. Home becomes whichever of
		// Factory1-1, 1-2 or 1-3 lies at exactly that distance from this piece. For example, if
		// the reference is 3 and the piece is 5 from Factory1-1 but 3 from Factory1-2,
		// OriginalPosition becomes Factory1-2's position. Vector2.Distance ignores z, and every
		// named object must exist when Start runs, because each lookup's transform is read
		// directly.
		float spawnToSlot=Vector2.Distance (GameObject.Find ("Factory1-1").transform.position,GameObject.Find ("Factory2-1").transform.position);
		float toSlot1= Vector2.Distance(GameObject.Find ("Factory1-1").transform.position,transform.position);
		float toSlot2= Vector2.Distance(GameObject.Find ("Factory1-2").transform.position,transform.position);
		float toSlot3=Vector2.Distance(GameObject.Find ("Factory1-3").transform.position,transform.position);
		// The comparison is exact float equality, and the first match in the order 1-1, 1-2, 1-3
		// wins. If no distance matches exactly, OriginalPosition keeps its default of (0,0,0).
		if(spawnToSlot==toSlot1){
			OriginalPosition=GameObject.Find ("Factory1-1").transform.position;
		}else if(spawnToSlot==toSlot2){
			OriginalPosition=GameObject.Find ("Factory1-2").transform.position;
		}else if(spawnToSlot==toSlot3){
			OriginalPosition=GameObject.Find ("Factory1-3").transform.position;
		}
	}
	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so rand is 0 to 3 and each
	/// quarter-turn is equally likely. The rotation is about Vector3.forward, so the piece spins in
	/// the screen plane. transform.rotation is replaced rather than added to, and rotationstate is
	/// set in the same case so OnMouseUp's offsets match what is drawn.
	/// </summary>
	private void RandomRotation(){
		int rand= Random.Range (0,4);
		switch(rand){
		case(0):
			transform.rotation=Quaternion.AngleAxis(0f,Vector3.forward);
			rotationstate=RotationState.zero;
			break;
		case(1):
			transform.rotation=Quaternion.AngleAxis(90f,Vector3.forward);
			rotationstate=RotationState.ninty;
			break;
		case(2):
			transform.rotation=Quaternion.AngleAxis(180f,Vector3.forward);
			rotationstate=RotationState.enightteen;
			break;
		case(3):
			transform.rotation=Quaternion.AngleAxis(270f,Vector3.forward);
			rotationstate=RotationState.twohandery;
			break;
		}
	}
	/// <summary>
	/// Lifts the piece for dragging. It enlarges the piece, shifts it up and left, and draws its
	/// children above everything else. Then it hands control to Move until the button is released.
	/// </summary>
	void OnMouseDown(){
		//改变该图片的层级
		iffull = true;
		// PositionManage.isgotoBG is static, so pressing any piece clears it for all of them.
		// MovetoBG sets it again only when a drop succeeds.
		PositionManage.isgotoBG = false;
		// The piece is at scale 1.4 while held. MovetoBG uses 1.5 on the board, and MoveBack
		// restores 1.
		gameObject.transform.localScale = new Vector3 (1.4f, 1.4f, 1);
		Vector3 pos = transform.position;
		// The piece moves by -0.7 in x and +0.7 in y. Move measures its grab offset after this
		// shift, so the cursor keeps that gap for the whole drag.
		transform.position = new Vector3 (pos.x - 0.7f, pos.y + 0.7f, pos.z);
		// Every child must carry a tk2dSprite, or GetComponent returns null here. Sorting order 1
		// draws the held piece over placed pieces, which MovetoBG puts back at 0.
		foreach (Transform child in transform) {
			child.gameObject.GetComponent<tk2dSprite>().SortingOrder=1;
		}

		// Move follows the cursor until Input.GetMouseButton(0) reports the left button up.
		// OnMouseUp does not stop it directly.
		StartCoroutine ("Move");
	}

	/// <summary>
	/// Decides where a released piece ends up. A drop outside the limits goes home at once.
	/// Otherwise the nearest anchor to child "1" is found, and the branch for this tag and rotation
	/// tests and fills cells. Each branch ends in either MovetoBG plus snapping or MoveBack, and
	/// both outcomes fall through to the checks at the end.
	/// </summary>
	void OnMouseUp(){
		//如果拖动范围到达屏幕之外，退回
		if (transform.position.y < -3.5f || transform.position.y > 6 || transform.position.x <-4.5f || transform.position.x >4.5f) {
			MoveBack ();
			// Check and waitforsce are called here too, as at the end of the method, and return
			// skips all placement code. The piece's cells are not written into cube on this path.
			FindObjectOfType<CheckFull> ().Check ();
			StartCoroutine ("waitforsce");
			return;
		}


		//遍历图块的所有格子，找到第一个格子，来计算与BG的西格玛差
		foreach (Transform child in transform) {
			if(child.gameObject.name=="1"){
				firstgameobject=child.gameObject;
			}
		}
		// Each of the 100 entries is a 2D distance, so z is ignored. FindObjectOfType is repeated
		// for every cell, and PositionManage.pos must hold a 10 by 10 set of anchor objects.
		for(int i=0;i<10;i++){
			for(int j=0;j<10;j++){
				distance[i,j]=Vector2.Distance(FindObjectOfType<PositionManage>().pos[i,j].transform.position,firstgameobject.transform.position);
			}
		}
		//找出最小的差值，该点就是图块移动要到的位置

		min = distance [0, 0];
		xx = 0;
		yy = 0;

		// All 100 cells are scanned with no early exit, since any later cell may be closer.
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j <10; j++) {
				if (distance [i, j] < min) {
					min = distance [i, j];
					xx = i;
					yy = j;
				}
			}
		}
		
		//设置最小时图块移动到的中心位置坐标
		GameObject target = FindObjectOfType<PositionManage> ().pos [xx, yy];
		// One-cell pieces need only cube[xx,yy] to be free. The child loop writes every child into
		// that same cell. With one child, that child is stored; with several, the last one in
		// hierarchy order is.
		if (gameObject.tag == "1") {
			if (PositionManage.cube [xx, yy] == null) {
				MovetoBG (target);
				// No child is repositioned in this loop. MovetoBG has already placed child "1",
				// and any others keep their local layout.
				foreach(Transform child in transform){
					PositionManage.cube[xx,yy]=child.gameObject;					
				}
			}else{
				MoveBack();
			} 
		}else if (gameObject.tag == "2") {
			if (PositionManage.cube [xx, yy] == null) {
				MovetoBG (target);
				foreach(Transform child in transform){
					PositionManage.cube[xx,yy]=child.gameObject;					
				}
			}else{
				MoveBack();
			} 

		}else if (gameObject.tag == "3"||gameObject.tag=="7"||gameObject.tag=="10") {
			
			// Two-cell pieces, where child "2" sits one cell from child "1". Across every tag
			// below, an offset (dx, dy) used at zero becomes (-dy, dx) at ninty, (-dx, -dy) at
			// enightteen and (dy, -dx) at twohandery. Here (0, 1) becomes (-1, 0), (0, -1) and (1,
			// 0).
			switch (rotationstate) {
			case(RotationState.zero):
				// The range test sits in the outer if and the neighbour test in the inner one, so
				// cube[xx, yy+1] is read only after yy < 9 has held. With yy = 9 the piece goes
				// home instead. xx > -1 and yy > -1 hold for any cell the search finds, so yy < 9
				// is the only limit that can reject here.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 9 && xx > -1 && yy > -1) {				
					if( PositionManage.cube [xx, yy+1] == null){		
						// MovetoBG runs before the other children are snapped. It rescales the
						// parent, which would shift children already placed in world space, and it
						// is also the step that puts child "1" on target.
						MovetoBG (target);
						foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								// Child "1" is only recorded here, because MovetoBG has already
								// placed it.
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								// The world position comes straight from the anchor, so the child
								// lands exactly on its cell whatever the parent's rotation or
								// scale.
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
						}
					}else{
						// The neighbour is taken, so the piece goes home. cube is left untouched,
						// because no cell is written until both tests pass.
						MoveBack();
					}
				}else{
					MoveBack();
				}					 
				break;
			// xx > 0 keeps xx-1 inside the grid. yy < 10 always holds here.
			case(RotationState.ninty):
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && yy > -1 && xx > 0) {				
					if ( PositionManage.cube [xx-1, yy] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			// yy > 0 guards the read of yy-1.
			case(RotationState.enightteen):
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && yy > 0 && xx > -1) {				
					if ( PositionManage.cube [xx, yy-1] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			// xx < 9 guards the read of xx+1.
			case(RotationState.twohandery):
				if (PositionManage.cube [xx, yy] == null && xx < 9 && yy < 10 && yy > -1 && xx > -1) {				
					if ( PositionManage.cube [xx+1, yy] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			}
		} else if (gameObject.tag == "4"||gameObject.tag=="5"||gameObject.tag=="11") {
			//第四种图块
			switch (rotationstate) {
			// Three-cell corner piece, with children "2" and "3" at (0, 1) and (1, 0). Both xx and
			// yy must be below 9, and both neighbours must be empty, before anything is placed.
			case(RotationState.zero):
				if (PositionManage.cube [xx, yy] == null && xx < 9 && yy < 9 && xx > -1 && yy > -1) {				
					if( PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx+1, yy] == null){		
						MovetoBG (target);
						foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
						}
					}else{
						MoveBack();
					}
				}else{
					MoveBack();
				}					 
				break;
			// The rotated offsets are (-1, 0) and (0, 1), bounded by xx > 0 and yy < 9.
			case(RotationState.ninty):
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 9 && yy > -1 && xx > 0) {				
					if ( PositionManage.cube [xx-1, yy] == null&&PositionManage.cube [xx, yy+1] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			// The offsets are (0, -1) and (-1, 0), so both indices must be above 0.
			case(RotationState.enightteen):
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && yy > 0 && xx > 0) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx-1, yy] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			// The offsets are (1, 0) and (0, -1), bounded by xx < 9 and yy > 0.
			case(RotationState.twohandery):
				if (PositionManage.cube [xx, yy] == null && xx < 9 && yy < 10 && yy > 0 && xx > -1) {				
					if ( PositionManage.cube [xx+1, yy] == null&&PositionManage.cube [xx, yy-1] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			}
		} else if (gameObject.tag == "6") {
			// Five-cell piece with two arms of length two from child "1", at (0,1), (0,2), (1,0)
			// and (2,0) when unrotated. Each arm needs a margin of two cells, which is why the
			// tests below use limits of 8 and 1.
			switch (rotationstate) {
			case(RotationState.zero):
				// xx < 8 and yy < 8 leave room for +2 in both directions. For example, xx = 7, yy
				// = 7 reaches cells up to (9, 9), while xx = 8 is sent home.
				if (PositionManage.cube [xx, yy] == null && xx < 8 && yy < 8 && xx > -1 && yy > -1) {				
					if( PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx, yy+2] == null&&PositionManage.cube [xx+1, yy] == null&&PositionManage.cube [xx+2, yy] == null){		
						MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+2].transform.position;
								PositionManage.cube[xx,yy+2]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy].transform.position;
								PositionManage.cube[xx+2,yy]=child.gameObject;
							}
						}
					}else{
						MoveBack();
					}
				}else{
					MoveBack();
				}					 
				break;
			case(RotationState.ninty):
				// The arms point toward -x and +y, so xx > 1 allows xx-2 and yy < 8 allows yy+2.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 8 && yy > -1 && xx > 1) {				
					if ( PositionManage.cube [xx-1, yy] == null&&PositionManage.cube [xx-2, yy] == null&&PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx, yy+2] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy].transform.position;
								PositionManage.cube[xx-2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+2].transform.position;
								PositionManage.cube[xx,yy+2]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.enightteen):
				// Both arms point negative, so xx and yy must each be at least 2.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && yy > 1 && xx > 1) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx, yy-2] == null&&PositionManage.cube [xx-1, yy] == null&&PositionManage.cube [xx-2, yy] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-2].transform.position;
								PositionManage.cube[xx,yy-2]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy].transform.position;
								PositionManage.cube[xx-2,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.twohandery):
				// The arms point toward +x and -y, bounded by xx < 8 and yy > 1.
				if (PositionManage.cube [xx, yy] == null && xx < 8 && yy < 10 && yy > 1 && xx > -1) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx, yy-2] == null&&PositionManage.cube [xx+1, yy] == null&&PositionManage.cube [xx+2, yy] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy].transform.position;
								PositionManage.cube[xx+2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-2].transform.position;
								PositionManage.cube[xx,yy-2]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			}
		}  else if (gameObject.tag == "8"||gameObject.tag=="9") {
			// Three-cell straight pieces, with children one and two steps along the arm, so the
			// far end needs a margin of two.
			switch (rotationstate) {
			case(RotationState.zero):
				// Besides the anchor, only yy+1 and yy+2 are tested. With yy = 8, the test yy < 8
				// fails before those cells are read.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 8 && xx > -1 && yy > -1) {				
					if( PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx, yy+2] == null){		
						MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+2].transform.position;
								PositionManage.cube[xx,yy+2]=child.gameObject;
							}
						}
					}else{
						MoveBack();
					}
				}else{
					MoveBack();
				}					 
				break;
			case(RotationState.ninty):
				// The arm points toward -x, so xx > 1.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && yy > -1 && xx > 1) {				
					if ( PositionManage.cube [xx-1, yy] == null&&PositionManage.cube [xx-2, yy] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy].transform.position;
								PositionManage.cube[xx-2,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.enightteen):
				// The arm points toward -y, so yy > 1.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && yy > 1 && xx > -1) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx, yy-2] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-2].transform.position;
								PositionManage.cube[xx,yy-2]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.twohandery):
				// The arm points toward +x, so xx < 8.
				if (PositionManage.cube [xx, yy] == null && xx < 8 && yy < 10 && yy > -1 && xx > -1) {				
					if ( PositionManage.cube [xx+1, yy] == null&&PositionManage.cube [xx+2, yy] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy].transform.position;
								PositionManage.cube[xx+2,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			}
		}else if (gameObject.tag == "12") {
			// Four-cell stepped piece. Unrotated, child "2" is at (1, 0), "3" at (1, -1) and "4"
			// at (2, -1), so it spans 0..2 in x and -1..0 in y from the anchor.
			switch (rotationstate) {
			case(RotationState.zero):
				// xx < 8 covers xx+2 and yy > 0 covers yy-1. For example, xx = 7, yy = 1 uses
				// cells (7,1), (8,1), (8,0) and (9,0).
				if (PositionManage.cube [xx, yy] == null && xx < 8 && yy < 10 && xx > -1 && yy > 0) {				
					if( PositionManage.cube [xx+1, yy] == null&&PositionManage.cube [xx+1, yy-1]==null&&PositionManage.cube [xx+2, yy-1]==null){		
						MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy-1].transform.position;
								PositionManage.cube[xx+1,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy-1].transform.position;
								PositionManage.cube[xx+2,yy-1]=child.gameObject;
							}
						}
					}else{
						MoveBack();
					}
				}else{
					MoveBack();
				}					 
				break;
			case(RotationState.ninty):
				// The offsets are (0,1), (1,1) and (1,2), bounded by xx < 9 and yy < 8.
				if (PositionManage.cube [xx, yy] == null && xx < 9 && yy < 8 && yy > -1 && xx > -1) {				
					if ( PositionManage.cube [xx+1, yy+1] == null&&PositionManage.cube [xx+1, yy+2] == null&&PositionManage.cube [xx, yy+1] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy+1].transform.position;
								PositionManage.cube[xx+1,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy+2].transform.position;
								PositionManage.cube[xx+1,yy+2]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.enightteen):
				// The offsets are (-1,0), (-1,1) and (-2,1), bounded by xx > 1 and yy < 9.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 9 && yy > -1 && xx > 1) {				
					if ( PositionManage.cube [xx-1, yy] == null&&PositionManage.cube [xx-1, yy+1] == null&&PositionManage.cube [xx-2, yy+1] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy+1].transform.position;
								PositionManage.cube[xx-1,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy+1].transform.position;
								PositionManage.cube[xx-2,yy+1]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.twohandery):
				// The offsets are (0,-1), (-1,-1) and (-1,-2), bounded by xx > 0 and yy > 1.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && yy > 1 && xx > 0) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx-1, yy-1] == null&&PositionManage.cube [xx-1, yy-2] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy-1].transform.position;
								PositionManage.cube[xx-1,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy-2].transform.position;
								PositionManage.cube[xx-1,yy-2]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			}
		}
		// This starts a new if rather than continuing the else-if chain above. A tag can equal
		// only one string, so at most one placement branch still runs per release. Tag "13" is a
		// four-cell straight piece, with children one to three steps along the arm.
		if (gameObject.tag == "13") {
			switch (rotationstate) {
			case(RotationState.zero):
				// yy < 7 keeps yy+3 within 9.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 7 && xx > -1 && yy > -1) {				
					if( PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx, yy+2] == null&&PositionManage.cube [xx, yy+3] == null){		
						MovetoBG (target);
						foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+2].transform.position;
								PositionManage.cube[xx,yy+2]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+3].transform.position;
								PositionManage.cube[xx,yy+3]=child.gameObject;
							}
						}
					}else{
						MoveBack();
					}
				}else{
					MoveBack();
				}					 
				break;
			case(RotationState.ninty):
				// xx > 2 allows xx-3.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && xx > 2 && yy > -1) {				
					if ( PositionManage.cube [xx-1, yy] == null&&PositionManage.cube [xx-2, yy]==null&&PositionManage.cube[xx-3,yy]==null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy].transform.position;
								PositionManage.cube[xx-2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-3,yy].transform.position;
								PositionManage.cube[xx-3,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.enightteen):
				// yy > 2 allows yy-3.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && xx > -1 && yy > 2) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx, yy-2]==null&&PositionManage.cube [xx, yy-3]==null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-2].transform.position;
								PositionManage.cube[xx,yy-2]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-3].transform.position;
								PositionManage.cube[xx,yy-3]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.twohandery):
				// xx < 7 allows xx+3.
				if (PositionManage.cube [xx, yy] == null && xx < 7 && yy < 10 && xx > -1 && yy > -1) {				
					if ( PositionManage.cube [xx+1, yy] == null&&PositionManage.cube [xx+2, yy] == null&&PositionManage.cube [xx+3, yy] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy].transform.position;
								PositionManage.cube[xx+2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+3,yy].transform.position;
								PositionManage.cube[xx+3,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			}
		}else if (gameObject.tag == "14") {
			// Five-cell straight piece, with children one to four steps along the arm, so the
			// margin is four.
			switch (rotationstate) {
			case(RotationState.zero):
				// yy < 6 means that from yy = 5 the cells reach yy+4 = 9.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 6 && xx > -1 && yy > -1) {				
					if( PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx, yy+2] == null&&PositionManage.cube [xx, yy+3] == null&&PositionManage.cube [xx, yy+4] == null){		
						MovetoBG (target);
						foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+2].transform.position;
								PositionManage.cube[xx,yy+2]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+3].transform.position;
								PositionManage.cube[xx,yy+3]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+4].transform.position;
								PositionManage.cube[xx,yy+4]=child.gameObject;
							}
						}
					}else{
						MoveBack();
					}
				}else{
					MoveBack();
				}					 
				break;
			case(RotationState.ninty):
				// xx > 3 allows xx-4.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && xx > 3 && yy > -1) {				
					if ( PositionManage.cube [xx-1, yy] == null&&PositionManage.cube [xx-2, yy]==null&&PositionManage.cube [xx-3, yy]==null&&PositionManage.cube [xx-4,yy]==null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy].transform.position;
								PositionManage.cube[xx-2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-3,yy].transform.position;
								PositionManage.cube[xx-3,yy]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-4,yy].transform.position;
								PositionManage.cube[xx-4,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.enightteen):
				// yy > 3 allows yy-4.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && xx > -1 && yy > 3) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx, yy-2]==null&&PositionManage.cube [xx, yy-3]==null&&PositionManage.cube [xx, yy-4]==null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-2].transform.position;
								PositionManage.cube[xx,yy-2]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-3].transform.position;
								PositionManage.cube[xx,yy-3]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-4].transform.position;
								PositionManage.cube[xx,yy-4]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.twohandery):
				// xx < 6 allows xx+4.
				if (PositionManage.cube [xx, yy] == null && xx < 6 && yy < 10 && xx > -1 && yy > -1) {				
					if ( PositionManage.cube [xx+1, yy] == null&&PositionManage.cube [xx+2, yy] == null&&PositionManage.cube [xx+3, yy] == null&&PositionManage.cube [xx+4, yy] == null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy].transform.position;
								PositionManage.cube[xx+2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+3,yy].transform.position;
								PositionManage.cube[xx+3,yy]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+4,yy].transform.position;
								PositionManage.cube[xx+4,yy]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			}
		}else if (gameObject.tag == "15") {
			// Nine-cell 3x3 block. All eight other cells are checked before placing, and a
			// placement adds 9 to the score in MovetoBG.
			switch (rotationstate) {
			case(RotationState.zero):
				// Unrotated, the block covers xx..xx+2 and yy..yy+2, with child "1" at its corner.
				// xx = 7, yy = 7 fits, while xx = 8 does not.
				if (PositionManage.cube [xx, yy] == null && xx < 8 && yy < 8 && xx > -1 && yy > -1) {				
					if( PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx, yy+2] == null&&PositionManage.cube [xx+1, yy]==null&&PositionManage.cube [xx+1,yy+1]==null&&PositionManage.cube[xx+1,yy+2]==null&&PositionManage.cube [xx+2, yy]==null&&PositionManage.cube [xx+2,yy+1]==null&&PositionManage.cube[xx+2,yy+2]==null){		
						MovetoBG (target);
						foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+2].transform.position;
								PositionManage.cube[xx,yy+2]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy+1].transform.position;
								PositionManage.cube[xx+1,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="6"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy+2].transform.position;
								PositionManage.cube[xx+1,yy+2]=child.gameObject;
							}
							if(child.gameObject.name=="7"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy].transform.position;
								PositionManage.cube[xx+2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="8"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy+1].transform.position;
								PositionManage.cube[xx+2,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="9"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy+2].transform.position;
								PositionManage.cube[xx+2,yy+2]=child.gameObject;
							}
						}
					}else{
						MoveBack();
					}
				}else{
					MoveBack();
				}					 
				break;
			case(RotationState.ninty):
				// The corner anchor has the block extending toward -x and +y.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 8 && xx > 1 && yy > -1) {				
					if ( PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx, yy+2]==null&&PositionManage.cube [xx-1, yy]==null&&PositionManage.cube [xx-1,yy+1]==null&&PositionManage.cube[xx-1,yy+2]==null&&PositionManage.cube [xx-2, yy]==null&&PositionManage.cube [xx-2,yy+1]==null&&PositionManage.cube[xx-2,yy+2]==null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy].transform.position;
								PositionManage.cube[xx-2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy+1].transform.position;
								PositionManage.cube[xx-1,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="6"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy+1].transform.position;
								PositionManage.cube[xx-2,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="7"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+2].transform.position;
								PositionManage.cube[xx,yy+2]=child.gameObject;
							}
							if(child.gameObject.name=="8"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy+2].transform.position;
								PositionManage.cube[xx-1,yy+2]=child.gameObject;
							}
							if(child.gameObject.name=="9"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy+2].transform.position;
								PositionManage.cube[xx-2,yy+2]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.enightteen):
				// The block extends toward -x and -y, so both indices must be at least 2.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && xx > 1 && yy > 1) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx, yy-2]==null&&PositionManage.cube [xx-1, yy]==null&&PositionManage.cube [xx-1,yy-1]==null&&PositionManage.cube[xx-1,yy-2]==null&&PositionManage.cube [xx-2, yy]==null&&PositionManage.cube [xx-2,yy-1]==null&&PositionManage.cube[xx-2,yy-2]==null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-2].transform.position;
								PositionManage.cube[xx,yy-2]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy-1].transform.position;
								PositionManage.cube[xx-1,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="6"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy-2].transform.position;
								PositionManage.cube[xx-1,yy-2]=child.gameObject;
							}
							if(child.gameObject.name=="7"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy].transform.position;
								PositionManage.cube[xx-2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="8"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy-1].transform.position;
								PositionManage.cube[xx-2,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="9"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-2,yy-2].transform.position;
								PositionManage.cube[xx-2,yy-2]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.twohandery):
				// The block extends toward +x and -y.
				if (PositionManage.cube [xx, yy] == null && xx < 8 && yy < 10 && xx > -1 && yy > 1) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx, yy-2]==null&&PositionManage.cube [xx+1, yy]==null&&PositionManage.cube [xx+1,yy-1]==null&&PositionManage.cube[xx+1,yy-2]==null&&PositionManage.cube [xx+2, yy]==null&&PositionManage.cube [xx+2,yy-1]==null&&PositionManage.cube[xx+2,yy-2]==null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								// This rotation also sets child "1" from pos[xx,yy]. That is the
								// same anchor MovetoBG just used as target, so the result matches
								// the other cases.
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy].transform.position;
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy].transform.position;
								PositionManage.cube[xx+2,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="5"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy-1].transform.position;
								PositionManage.cube[xx+1,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="6"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy-1].transform.position;
								PositionManage.cube[xx+2,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="7"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-2].transform.position;
								PositionManage.cube[xx,yy-2]=child.gameObject;
							}
							if(child.gameObject.name=="8"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy-2].transform.position;
								PositionManage.cube[xx+1,yy-2]=child.gameObject;
							}
							if(child.gameObject.name=="9"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+2,yy-2].transform.position;
								PositionManage.cube[xx+2,yy-2]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			}
		}else if (gameObject.tag == "16") {
			// Four-cell 2x2 block anchored at one corner, and the direction of the block turns
			// with the rotation.
			switch (rotationstate) {
			case(RotationState.zero):
				// Unrotated, the block extends toward +x and +y, so xx < 9 and yy < 9.
				if (PositionManage.cube [xx, yy] == null && xx < 9 && yy < 9 && xx > -1 && yy > -1) {				
					if( PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx+1, yy]==null&&PositionManage.cube[xx+1,yy+1]==null){		
						MovetoBG (target);
						foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy+1].transform.position;
								PositionManage.cube[xx+1,yy+1]=child.gameObject;
							}
						}
					}else{
						MoveBack();
					}
				}else{
					MoveBack();
				}					 
				break;
			case(RotationState.ninty):
				// The block extends toward -x and +y.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 9 && xx > 0 && yy > -1) {				
					if ( PositionManage.cube [xx, yy+1] == null&&PositionManage.cube [xx-1, yy]==null&&PositionManage.cube[xx-1,yy+1]==null) {
                        MovetoBG (target);
                        foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy+1].transform.position;
								PositionManage.cube[xx,yy+1]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy+1].transform.position;
								PositionManage.cube[xx-1,yy+1]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.enightteen):
				// The block extends toward -x and -y. Here MovetoBG is called from inside the
				// child loop when it reaches child "1", not before the loop as in the other
				// branches.
				if (PositionManage.cube [xx, yy] == null && xx < 10 && yy < 10 && xx > 0 && yy > 0) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx-1, yy]==null&&PositionManage.cube[xx-1,yy-1]==null) {
						foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								MovetoBG (target);
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy].transform.position;
								PositionManage.cube[xx-1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx-1,yy-1].transform.position;
								PositionManage.cube[xx-1,yy-1]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			case(RotationState.twohandery):
				// The block extends toward +x and -y, and MovetoBG is again called at child "1"
				// inside the loop.
				if (PositionManage.cube [xx, yy] == null && xx < 9 && yy < 10 && xx > -1 && yy > 0) {				
					if ( PositionManage.cube [xx, yy-1] == null&&PositionManage.cube [xx+1, yy]==null&&PositionManage.cube[xx+1,yy-1]==null) {
						foreach(Transform child in transform){
							if(child.gameObject.name=="1"){
								MovetoBG (target);
								PositionManage.cube[xx,yy]=child.gameObject;
							}
							if(child.gameObject.name=="2"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy].transform.position;
								PositionManage.cube[xx+1,yy]=child.gameObject;
							}
							if(child.gameObject.name=="3"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx,yy-1].transform.position;
								PositionManage.cube[xx,yy-1]=child.gameObject;
							}
							if(child.gameObject.name=="4"){
								child.gameObject.transform.position=FindObjectOfType<PositionManage>().pos[xx+1,yy-1].transform.position;
								PositionManage.cube[xx+1,yy-1]=child.gameObject;
							}
						}
					} else {
						MoveBack();
					}
				}else{
					MoveBack();
				}
				break;
			}
		}

		// Reached after every branch outcome, including MoveBack and tags that match no branch.
		// CheckFull.Check runs at once, and checkover runs after the delay.
		FindObjectOfType<CheckFull> ().Check ();
		StartCoroutine ("waitforsce");
	}
	/// <summary>
	/// Delays CheckFactory.checkover by 0.6 seconds of scaled game time, which is longer than
	/// MoveBack's 0.5 second tween. Both exits of OnMouseUp start it by name.
	/// </summary>
	IEnumerator waitforsce(){
		yield return new WaitForSeconds (0.6f);
		// FindObjectOfType returns one active CheckFactory. If the scene has none, this line
		// throws when the delay ends.
		FindObjectOfType<CheckFactory> ().checkover ();
	}
	//置入BG中执行的函数
	void MovetoBG(GameObject target){

		// Plays sound2 on the component's AudioSource. PlayOneShot lets overlapping plays of the
		// clip mix rather than cut each other off.
		audio.PlayOneShot (sound2);

		// The board scale is 1.5 on all three axes, compared with 1.4 while held and 1 at home.
		// Because the parent is rescaled here, OnMouseUp snaps the other children only after this
		// call.
		gameObject.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
		// Marks that the drop was placed, until OnMouseDown clears it on the next press.
		PositionManage.isgotoBG = true;
		foreach (Transform child in transform) {
			//一个子图块父目标位置一致
			if (child.gameObject.name == "1") {
				// Only child "1" is moved. The parent stays where it was dropped, and the
				// remaining children are placed by OnMouseUp.
				child.gameObject.transform.position = target.transform.position;
			}

			// Disabling the Collider2D stops later mouse events on a placed piece. It is disabled
			// inside the loop, so a piece with no children keeps its collider.
			GetComponent<Collider2D> ().enabled = false;
			// Sorting order 0 puts the placed cells back under a held piece.
			child.gameObject.GetComponent<tk2dSprite>().SortingOrder=0;

		}
		// Each tag's increment equals the number of board cells its OnMouseUp branch fills. That
		// is 1 for tags 1 and 2; 2 for 3, 7 and 10; 3 for 4, 5, 8, 9 and 11; 4 for 12, 13 and 16;
		// 5 for 6 and 14; and 9 for 15. The checks are separate ifs, but a tag matches only one of
		// them.
		if (gameObject.tag == "1") {
			PositionManage.Score=PositionManage.Score+1;
		}
		if (gameObject.tag == "2") {
			PositionManage.Score=PositionManage.Score+1;
		}if (gameObject.tag == "3") {
			PositionManage.Score=PositionManage.Score+2;
		}if (gameObject.tag == "4") {
			PositionManage.Score=PositionManage.Score+3;
		}if (gameObject.tag == "5") {
			PositionManage.Score=PositionManage.Score+3;
		}if (gameObject.tag == "6") {
			PositionManage.Score=PositionManage.Score+5;
		}
		if (gameObject.tag == "7") {
			PositionManage.Score=PositionManage.Score+2;
		}
		if (gameObject.tag == "8") {
			PositionManage.Score=PositionManage.Score+3;
		}
		if (gameObject.tag == "9") {
			PositionManage.Score=PositionManage.Score+3;
		}
		if (gameObject.tag == "10") {
			PositionManage.Score=PositionManage.Score+2;
		}
		if (gameObject.tag == "11") {
			PositionManage.Score=PositionManage.Score+3;
		}
		if (gameObject.tag == "12") {
			PositionManage.Score=PositionManage.Score+4;
		}
		if (gameObject.tag == "13") {
			PositionManage.Score=PositionManage.Score+4;
		}
		if (gameObject.tag == "14") {
			PositionManage.Score=PositionManage.Score+5;
		}
		if (gameObject.tag == "15") {
			PositionManage.Score=PositionManage.Score+9;
		}
		if (gameObject.tag == "16") {
			PositionManage.Score=PositionManage.Score+4;
		}
	}
	//拖动出范围返回原处
	void MoveBack(){
		// Restores the home scale of 1 at once, then iTween moves the parent to OriginalPosition
		// over 0.5 seconds. Children keep their layout because only the parent moves.
		gameObject.transform.localScale = new Vector3 (1, 1, 1);
		iTween.MoveTo (gameObject, iTween.Hash ("position", OriginalPosition, "time", 0.5f));
	}


	/// <summary>
	/// Drag loop that keeps the grab point under the cursor. The cursor is converted to a world
	/// point at the piece's own screen depth, so ScreenToWorldPoint lands in the piece's plane. The
	/// stored offset is the piece's position minus that point.
	/// </summary>
	IEnumerator Move(){
		//转化为屏幕上的三维坐标
		Vector3 BoxScreenPosition=Camera.main.WorldToScreenPoint(transform.position);		
		Vector3 InputScreenPosition=new Vector3 (Input.mousePosition.x, Input.mousePosition.y, BoxScreenPosition.z);
		// For example, a piece at (1, 2) with the cursor mapping to (1.5, 1.5) gives an offset of
		// (-0.5, 0.5). Moving the cursor to (3, 0) then places the piece at (2.5, 0.5).
		Vector3 OffSet=transform.position - Camera.main.ScreenToWorldPoint (InputScreenPosition);
		// The loop ends once the left button is up. The depth stays fixed at the value taken when
		// the drag began.
		while (Input.GetMouseButton(0)) {
			InputScreenPosition=new Vector3 (Input.mousePosition.x, Input.mousePosition.y, BoxScreenPosition.z);
			Vector3 pos= OffSet+Camera.main.ScreenToWorldPoint(InputScreenPosition);
			transform.position = pos;
			// The position updates once per physics step rather than once per rendered frame.
			yield return new WaitForFixedUpdate();
		}
	}
}
