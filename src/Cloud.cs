using UnityEngine;

/// <summary>
/// Moves a cloud left at a constant speed and returns it to the right edge once it leaves the
/// screen.
/// </summary>
public class Cloud : MonoBehaviour {

	public float speed;

	private Vector3 startPosition;

	// Use this for initialization
	void Start () {

		// Needs a Rigidbody2D on the same object; a negative x velocity makes it drift left.
		GetComponent<Rigidbody2D>().velocity = new Vector2 (-speed, 0);
		// Kept only for z, so the cloud stays on its depth layer after wrapping.
		startPosition = gameObject.transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Wraps past x=-5.5 to x=5.2 with a new random height between 3.5 and 7.
		if(gameObject.transform.position.x < - 5.5f)
		{
			gameObject.transform.position = new Vector3(5.2f,Random.RandomRange(3.5f,7f),startPosition.z);
		}
		
	}
}
