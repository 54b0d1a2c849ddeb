/*
 * Records a path that the player draws across grid squares, one orthogonal step at a time, and
 * checks each step against the facing edge colors, iron flags and pool flag of the squares in
 * FieldManager. Each accepted point is stored in linesPos and gets a dot sprite; each point after
 * the first also gets a connecting line sprite, both kept in spritesArray under that point's
 * index. currentPos is the shared cursor that CreateLine, ContinueLine, UndoLine and ResetLine
 * advance, check or rewind, and HintsManager, when present, is told of each added or removed
 * point. Initialize reads FieldManager's maxX and maxY, so it must run before any line is created.
 */
using UnityEngine;

public class LinesManager : MonoBehaviour
{
	public static LinesManager instance;
	/// <summary>
	/// One row per point, with x in column 0 and y in column 1; there is one row per grid cell, so
	/// maxX = maxY = 4 gives 25 rows.
	/// </summary>
	public int[,] linesPos;
	/// <summary>
	/// Column 0 holds a point's dot and column 1 holds the line leading into it.
	/// </summary>
	SpriteRenderer[,] spritesArray;
	/// <summary>
	/// Number of stored points, which is also the next free row.
	/// </summary>
	public int currentPos = 0;
	public bool lineMode = false;
	public SpriteRenderer dotPrefab;
	public SpriteRenderer linePrefab;
	public SpriteRenderer arrowHint;
	
	// Use this for initialization
	void Awake ()
	{
		instance = this;
	}
	
	public void Initialize()
	{
		int totalLines = (FieldManager.instance.maxX + 1) * (FieldManager.instance.maxY + 1);
		linesPos = new int[totalLines, 2];
		spritesArray = new SpriteRenderer[totalLines * 2, 2];
	}
	
	/// <summary>
	/// Returns true only when a segment is drawn; the first point is stored but returns false.
	/// </summary>
	public bool CreateLine(int x, int y)
	{
		int deltaX = 0;
		int deltaY = 0;
		if(currentPos != 0)
		{
			deltaX = x - linesPos[currentPos - 1, 0];
			deltaY = y - linesPos[currentPos - 1, 1];
			// Only a single step to a side-by-side neighbour passes; diagonals and jumps fail.
			if(Mathf.Abs(deltaY) + Mathf.Abs(deltaX) > 1)
			{
				return false;
			}
			// Doubling deltaY folds the direction into one value: +2 for y up, -2 for y down, +1
			// for x up, -1 for x down.
			deltaY *= 2;
			
			int prevSide = 0;
			int currentSide = 0;

			// prevSide is the new square's edge facing the previous square, and currentSide is the
			// previous square's edge facing the new one; for a y+1 step, edge 2 of the new square
			// is checked against edge 0 of the previous square.
			switch(deltaX + deltaY)
			{
			case 2:
				prevSide = 2;
				currentSide = 0;
				break;
			case 1:
				prevSide = 3;
				currentSide = 1;
				break;
			case -2:
				prevSide = 0;
				currentSide = 2;
				break;
			case -1:
				prevSide = 1;
				currentSide = 3;
				break;
			}
			if(FieldManager.instance.squaresArray[x, y].colors[prevSide] != FieldManager.instance.squaresArray[linesPos[currentPos - 1, 0], linesPos[currentPos - 1, 1]].colors[currentSide])
			{
				return false;
			}
			// Color 0 on a facing edge blocks the step even when both edges match.
			if(FieldManager.instance.squaresArray[x, y].colors[prevSide] == 0 || FieldManager.instance.squaresArray[linesPos[currentPos - 1, 0], linesPos[currentPos - 1, 1]].colors[currentSide] == 0)
			{
				return false;
			}
			if(FieldManager.instance.squaresArray[x, y].irons[prevSide] || FieldManager.instance.squaresArray[linesPos[currentPos - 1, 0], linesPos[currentPos - 1, 1]].irons[currentSide])
			{
				return false;
			}
			// Once the path has more than one point, a pool square ends it, so no step may leave
			// it.
			if(currentPos > 1 && FieldManager.instance.squaresArray[linesPos[currentPos - 1, 0], linesPos[currentPos - 1, 1]].pool)
			{
				return false;
			}
		}
		
		lineMode = true;
		linesPos[currentPos, 0] = x;
		linesPos[currentPos, 1] = y;
		
		Vector3 position = new Vector3((x * 2.0f) - 2.0f, (y * 2.0f) - 2.0f, 0.0f);
		// A slot can still hold a sprite from an earlier undo, so that sprite is destroyed before
		// the slot is reused.
		if(spritesArray[currentPos, 0] != null)
		{
			Destroy(spritesArray[currentPos, 0].gameObject);
		}
		spritesArray[currentPos, 0] = (SpriteRenderer)Instantiate(dotPrefab, position, dotPrefab.transform.rotation);
		spritesArray[currentPos, 0].transform.parent = transform;
		
		if(HintsManager.instance != null)
		{
			HintsManager.instance.AddPoint(x, y);
		}
		
		if(currentPos == 0)
		{
			currentPos ++;
			return false;
		}
		
		// The line sits at the previous point, shifted 0.25 toward the new one and rotated to
		// match the direction value.
		position = new Vector3(linesPos[currentPos - 1, 0] * 2.0f - 2.0f, linesPos[currentPos - 1, 1] * 2.0f - 2.0f, 0.0f);
		float rotation = 0.0f;

		switch(deltaX + deltaY)
		{
		case 2:
			rotation = 0.0f;	// UP
			position.y += 0.25f;
			break;
		case 1:
			rotation = 270.0f; // LEFT
			position.x += 0.25f;
			break;
		case -2:
			rotation = 180.0f; // DOWN
			position.y -= 0.25f;
			break;
		case -1:
			rotation = 90.0f; // RIGHT
			position.x -= 0.25f;
			break;
		}
		
		if(spritesArray[currentPos, 1] != null)
		{
			Destroy(spritesArray[currentPos, 1].gameObject);
		}
		spritesArray[currentPos, 1] = (SpriteRenderer)Instantiate(linePrefab, position, linePrefab.transform.rotation);
		spritesArray[currentPos, 1].transform.Rotate(0.0f, 0.0f, rotation);
		spritesArray[currentPos, 1].transform.parent = transform;
		
		currentPos ++;
		
		return true;
	}
	
	/// <summary>
	/// Any point other than the last one ends the drag and clears the whole line.
	/// </summary>
	public bool ContinueLine(int x, int y)
	{
		if(linesPos[currentPos - 1, 0] == x && linesPos[currentPos - 1, 1] == y)
		{
			return true;
		}
		else
		{
			lineMode = false;
			ResetLine();
			return false;
		}
	}
	public bool LastIsPool()
	{
		if(currentPos > 1 && FieldManager.instance.squaresArray[linesPos[currentPos - 1, 0], linesPos[currentPos - 1, 1]].pool)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Steps back only when (x, y) is the second-to-last point; the last square is freed and its
	/// sprites shrink, and they are destroyed later when the slot is reused.
	/// </summary>
	public bool UndoLine(int x, int y)
	{
		if(currentPos > 1)
		{
			if(x == linesPos[currentPos - 2, 0] && y == linesPos[currentPos - 2, 1])
			{
				FieldManager.instance.squaresArray[linesPos[currentPos - 1, 0], linesPos[currentPos - 1, 1]].used = false;
				
				linesPos[currentPos - 1, 0] = 0;
				linesPos[currentPos - 1, 1] = 0;

				spritesArray[currentPos - 1, 0].GetComponent<TweenScaleManager>().BackwardScale();
				spritesArray[currentPos - 1, 1].GetComponent<TweenScaleManager>().BackwardScale();
				
				currentPos --;
				
				if(HintsManager.instance != null)
				{
					HintsManager.instance.RemovePoint();
				}
				
				return true;
			}
		}
		return false;
	}
	
	public void ResetLine()
	{
		for(int i = 0; i < currentPos; i ++)
		{
			linesPos[i, 0] = 0;
			linesPos[i, 1] = 0;
			if(spritesArray[i, 0] != null)
			{
				spritesArray[i, 0].GetComponent<TweenScaleManager>().BackwardScale();
			}
			if(spritesArray[i, 1] != null)
			{
				Destroy(spritesArray[i, 1].gameObject);
			}
		}
		// Clears the used flag on every square, not only the squares on the path.
		foreach (SquarePiece piece in FieldManager.instance.squaresArray)
		{
			if(piece != null)
			{
				piece.used = false;
			}
		}
		currentPos = 0;
		
		if(HintsManager.instance != null)
		{
			HintsManager.instance.ClearArray();
		}
		lineMode = false;
	}
	
	public void UpdateColors()
	{
		ColorPiece[] colorPs = transform.GetComponentsInChildren<ColorPiece>();
		foreach(ColorPiece colorP in colorPs)
		{
			colorP.UpdateColor();
		}
	}
	
	/// <summary>
	/// Places two arrows at each hint point except the last, turned by a direction taken as this
	/// point minus the next one.
	/// </summary>
	public void ShowHint()
	{
		for(int i = 0; i < HintsManager.instance.step - 1; i ++)
		{
			SpriteRenderer arrow = (SpriteRenderer)Instantiate(arrowHint);
			arrow.transform.parent = transform;
			Vector3 position = arrow.transform.localPosition;
			position.x = HintsManager.instance.hintArray[i].x * 2.0f - 2.0f;
			position.y = HintsManager.instance.hintArray[i].y * 2.0f - 2.0f;
			arrow.transform.localPosition = position;
			// The arrow starts with zero height so that its TweenScale can grow it.
			arrow.transform.localScale = new Vector3(0.5f, 0.0f, 1.0f);
			
			int deltaX = Mathf.RoundToInt(HintsManager.instance.hintArray[i].x - HintsManager.instance.hintArray[i + 1].x);
			int deltaY = Mathf.RoundToInt(HintsManager.instance.hintArray[i].y - HintsManager.instance.hintArray[i + 1].y) * 2;
			
			switch(deltaX + deltaY)
			{
			case 2:
			    // UP
				arrow.transform.Rotate (0.0f, 0.0f, 0);
				break;
			case 1:
				// LEFT
				arrow.transform.Rotate (0.0f, 0.0f, 270.0f);
				break;
			case -2:
				// DOWN
				arrow.transform.Rotate (0.0f, 0.0f, 180.0f);
				break;
			case -1:
				// RIGHT
				arrow.transform.Rotate (0.0f, 0.0f, 90.0f);
				break;
			}
			TweenScale tweenScale = arrow.GetComponent<TweenScale>();
			// Delays step by 0.4 per arrow, so i = 2 gives 0.4 for the first arrow and 0.65 for
			// its copy.
			tweenScale.delay = (i - 1) * 0.4f;
			
			arrow.transform.parent = transform;
			
			// The copy takes the first arrow's position, rotation and scale.
			SpriteRenderer arrow2 = (SpriteRenderer)Instantiate(arrow);
			TweenScale tweenScale2 = arrow2.GetComponent<TweenScale>();
			tweenScale2.delay = (i - 1) * 0.4f + 0.25f;
			arrow2.transform.parent = transform;
		}
	}
}
