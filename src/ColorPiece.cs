/*
 * Tints this sprite with an entry of Globals.instance.colors chosen by colorNum, swapping the
 * index for packs 4 and 5.
 */
using UnityEngine;

public class ColorPiece : MonoBehaviour {
	public int colorNum;
	
	void Start() {
		UpdateColor();
	}

	public void UpdateColor() {
		int i = colorNum;//2, 3, 4, 5
		// Packs 4 and 5 permute indices 2 to 5 (in pack 4, colorNum 3 shows colors[2]); other
		// packs use colorNum directly.
		switch (Globals.instance.currentPack) {
			case 4:
				switch (i) {
					case 2:
						i = 4;
						break;
					case 3:
						i = 2;
						break;
					case 4:
						i = 5;
						break;
					case 5:
						i = 3;
						break;
				}
				break;
			case 5:
				switch (i) {
					case 2:
						i = 3;
						break;
					case 3:
						i = 5;
						break;
					case 4:
						i = 2;
						break;
					case 5:
						i = 4;
						break;
				}
				break;
		}
		GetComponent<SpriteRenderer>().color = Globals.instance.colors[i];
	}
}
