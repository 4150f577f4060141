using UnityEngine;

/// <summary>
/// Holds a forrrr reference in the inspector; it does nothing at runtime.
/// </summary>
public class Text2 : MonoBehaviour {
	public GameObject forrrr;
		void Awake()
		{

		}

	// Update is called once per frame
	void Update () {

	}
}
