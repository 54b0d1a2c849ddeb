// Stands in for NGUI (a paid Unity plug-in): widgets, scroll views and grids; they hold state, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget { }

public class UI2DSprite : UIWidget { }

public class UIScrollBar : MonoBehaviour { }

public class UIScrollView : MonoBehaviour
{
	Vector3 startPosition;

	void Awake()
	{
		startPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		transform.localPosition = startPosition;
	}
}

// Lays the active children out one under another.
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 80f;

	public void Reposition()
	{
		int row = 0;
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf) child.localPosition = new Vector3(0, -cellHeight * row++, 0);
		}
	}
}
