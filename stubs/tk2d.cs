// Stand-in for 2D Toolkit (tk2d): sprites, a clickable button and a text mesh, with only the
// members the game's scripts call. Sprites are blank: nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int SortingOrder;
	public int spriteId;
	/// <summary>The colour's alpha, which iTween.FadeTo changes.</summary>
	public float alpha = 1;

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

/// <summary>Needs a collider on its object; a press and release on it raises OnClick.</summary>
public class tk2dUIItem : MonoBehaviour
{
	public event System.Action OnClick;

	void OnMouseUp()
	{
		if (OnClick != null) OnClick();
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}
