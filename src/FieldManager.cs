/*
 * Builds and runs the puzzle grid. Start maps each SquarePiece and SquareLock to a 1-based cell
 * from its world position, then creates edge walls, corner dots and filler empty squares before
 * initializing LinesManager. UpdateAllBulks hides each non-iron wall whose two squares show the
 * same nonzero color on the shared side, and shows the rest. AddMove pushes a cell and UndoMove
 * pops it, undoing that square and refreshing the walls. CheckAllUsed either ends the level, which
 * disables this component, or buzzes the unused squares.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldManager : MonoBehaviour {
	public static FieldManager instance;
	[HideInInspector] public int maxX, maxY;
	public Bulk bulkPref;
	[HideInInspector] public Transform squares, bulks, empties;
	public Transform emptySquare, dotPrefab;
	[HideInInspector] public int currentNote = 1;
	public int numOfMoves;
	/// <summary>
	/// A cell index comes from round(pos/2)+1, so a square at world x 4 is column 3. Neighbours at
	/// x+1 and y+1 are read, so squares must stay within index 8.
	/// </summary>
	public SquarePiece[,] squaresArray = new SquarePiece[10, 10];//counts from 1.
	/// <summary>
	/// Horiz[x,y] is the wall between columns x and x+1 of row y; Vertic[x,y] is the wall between
	/// rows y and y+1. Index 0 is the outer edge.
	/// </summary>
	public Bulk[,] bulksArrayHoriz = new Bulk[12, 12];
	public Bulk[,] bulksArrayVertic = new Bulk[12, 12];
	/// <summary>
	/// dots[x,y] is the corner shared by cells x..x+1 and y..y+1.
	/// </summary>
	public Transform[,] dots = new Transform[12, 12];
	public int bestMoves = 20;
	/// <summary>
	/// Cell coordinates of the moves made, with the newest last.
	/// </summary>
	private List<Vector2> undoList = new List<Vector2>();
	
	void Awake() {
		instance = this;
	}	

	void Start() {
		squares = transform.FindChild("Squares");
		bulks = transform.FindChild("Bulks");
		empties = transform.FindChild("Empties");
		//Initialize squares.
		SquarePiece[] squarePieces = FindObjectsOfType<SquarePiece>();
		maxX = maxY = 0;
		foreach (SquarePiece square in squarePieces) {
			int x = Mathf.RoundToInt(square.transform.position.x / 2) + 1;
			if (x > maxX) maxX = x;
			int y = Mathf.RoundToInt(square.transform.position.y / 2) + 1;
			if (y > maxY) maxY = y;
			square.x = x;
			square.y = y;
			squaresArray[x, y] = square;
			square.transform.parent = squares;			
		}
		//Initialize locks.
		SquareLock[] locks = FindObjectsOfType<SquareLock>();
		foreach (SquareLock squareLock in locks) {
			int x = Mathf.RoundToInt(squareLock.transform.position.x / 2) + 1;
			int y = Mathf.RoundToInt(squareLock.transform.position.y / 2) + 1;
			// A lock freezes the square at the same cell, found by the same position rule.
			squaresArray[x, y].frozen = true;
		}
		//Call functions.
		CreateBulks();
		UpdateAllBulks();
		CreateEmptySquares();
		LinesManager.instance.Initialize();
	}
	
	private void CreateEmptySquares() {
		// Loops one cell past the grid on every side. With maxX 3, columns 0 to 4 are filled
		// wherever no square exists.
		for (int x = 0; x <= maxX + 1; x++) {
			for (int y = 0; y <= maxY + 1; y++) {
				if (squaresArray[x, y] == null) {
					Vector3 pos = new Vector3(x*2 - 2, y*2 - 2, 0);
					Transform emptySq = (Transform)Instantiate(emptySquare, pos, emptySquare.rotation);
					emptySq.transform.parent = empties;
				}
			}
		}
	}
	
	private void CreateBulks() {
		// Starting at 0 creates the walls on the left and bottom of the first column and row.
		for (int x = 0; x <= maxX; x++) {
			for (int y = 0; y <= maxY; y++) {
				//Horiz.
				if (squaresArray[x, y] != null || squaresArray[x+1, y] != null) {
					if (bulksArrayHoriz[x, y] == null) {
						Vector3 pos = new Vector3(x*2 - 1, y*2 - 2, 0);
						bulksArrayHoriz[x, y] = (Bulk)Instantiate(bulkPref, pos, bulkPref.transform.rotation);
						bulksArrayHoriz[x, y].ShowBulk();
						// In pack 5 each newly created wall is deactivated.
						if (Globals.instance.currentPack == 5) {
							bulksArrayHoriz[x, y].gameObject.SetActive(false);
						}
					}
				}
				//Vertic.
				if (squaresArray[x, y] != null || squaresArray[x, y+1] != null) {
					if (bulksArrayVertic[x, y] == null) {
						Vector3 pos = new Vector3(x*2 - 2, y*2 - 1, 0);
						bulksArrayVertic[x, y] = (Bulk)Instantiate(bulkPref, pos, bulkPref.transform.rotation);
						bulksArrayVertic[x, y].transform.Rotate(0, 0, 90);
						bulksArrayVertic[x, y].ShowBulk();
						if (Globals.instance.currentPack == 5) {
							bulksArrayVertic[x, y].gameObject.SetActive(false);
						}
					}
				}
				//Dots.
				if (squaresArray[x, y] != null || squaresArray[x, y+1] != null || 
					squaresArray[x+1, y] != null || squaresArray[x+1, y+1] != null) {
					Vector3 pos = new Vector3(x*2 - 1, y*2 - 1, 0);
					dots[x, y] = (Transform)Instantiate(dotPrefab, pos, dotPrefab.rotation);
					dots[x, y].transform.parent = bulks;
				}
			}
		}
	}
	
	public void UpdateAllBulks() {
		for (int x = 1; x <= maxX; x++) {
			for (int y = 1; y <= maxY; y++) {
				if (squaresArray[x, y] == null) {
					continue;
				}
				// A square's colors[1] is compared with the right neighbour's colors[3], and
				// colors[0] with the upper neighbour's colors[2]. A zero color never opens a wall.
				// An iron wall stays in place.
				if (squaresArray[x+1, y] != null && squaresArray[x, y].colors[1] != 0 && 
					squaresArray[x, y].colors[1] == squaresArray[x+1, y].colors[3]) {
					if (!bulksArrayHoriz[x, y].iron) {
						bulksArrayHoriz[x, y].HideBulk();
					}
				}
				else {
					bulksArrayHoriz[x, y].ShowBulk();
				}
				if (squaresArray[x, y+1] != null && squaresArray[x, y].colors[0] != 0 && 
					squaresArray[x, y].colors[0] == squaresArray[x, y+1].colors[2]) {
					if (!bulksArrayVertic[x, y].iron) {
						bulksArrayVertic[x, y].HideBulk();
					}
				}
				else {
					bulksArrayVertic[x, y].ShowBulk();
				}
			}
		}
	}
	
	public void CheckAllUsed() {
		bool allUsed = true;
		// Each unused square buzzes, but the fail sound plays once.
		for (int x = 1; x <= maxX + 1; x++) {
			for (int y = 1; y <= maxY + 1; y++) {
				if (squaresArray[x, y] != null && !squaresArray[x, y].used) {
					allUsed = false;
					squaresArray[x, y].Buzz();
				}
			}
		}
		if (allUsed) {
			EndLevel();
		}
		else {
			SoundController.SoundPlay("fail");
		}
	}

	public void AddMove(float x, float y) {
		undoList.Add(new Vector2(x, y));
	}

	public void UndoMove() {
		if (undoList.Count == 0) {
			return;
		}
		// EndLevel disables the component, so no undo happens after a win.
		if (!enabled) {
			return;
		}
		// Pops the newest move, so repeated undos reverse moves in order.
		Vector2 undoPos = undoList[undoList.Count - 1];
		int undoX = Mathf.RoundToInt(undoPos.x);
		int undoY = Mathf.RoundToInt(undoPos.y);
		squaresArray[undoX, undoY].UndoSquare();
		numOfMoves--;
		undoList.RemoveAt(undoList.Count - 1);
		LinesManager.instance.ResetLine();
		UpdateAllBulks();
	}
	
	private void EndLevel() {
		for (int x = 1; x <= maxX + 1; x++) {
			for (int y = 1; y <= maxY + 1; y++) {
				if (squaresArray[x, y] != null) {
					squaresArray[x, y].Hide();
				}
			}
		}
		// Starting at 0 also hides the border walls; the dots are destroyed rather than hidden.
		for (int x = 0; x <= maxX; x++) {
			for (int y = 0; y <= maxY; y++) {
				if (bulksArrayHoriz[x, y] != null) {
					bulksArrayHoriz[x, y].HideBulk();
				}
				if (bulksArrayVertic[x, y] != null) {
					bulksArrayVertic[x, y].HideBulk();
				}
				if (dots[x, y] != null) {
					Destroy(dots[x, y].gameObject);
				}
			}
		}
		enabled = false;
		GameScreen.instance.ShowWinWindow();
	}	
	
	public void UpdateColors() {
		// This re-runs UpdateColor on the ColorPiece components found among this object's
		// children. The call without the includeInactive argument skips inactive objects.
		ColorPiece[] colorPs = transform.GetComponentsInChildren<ColorPiece>();
		foreach (ColorPiece colorP in colorPs) {
			colorP.UpdateColor();
		}
	}
}
