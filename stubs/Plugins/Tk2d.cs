// Stand-in for the 2D Toolkit (tk2d) package: sprite and camera components without rendering.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public void SetSprite(int newSpriteId)
	{
	}
}

public class tk2dCamera : MonoBehaviour
{
}
