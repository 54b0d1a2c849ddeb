using UnityEngine;

public class Bulk : MonoBehaviour {
	private TweenScale tweenSc;
	public bool iron;
	
	void Awake() {
		// Starts at zero scale so the first ShowBulk grows the wall from nothing.
		transform.localScale = Vector3.zero;
        tweenSc = GetComponent<TweenScale>();
	}

	void Start() {
		// An iron wall placed in the scene takes over its grid slot. Any wall already there is
		// destroyed, and the square's irons flag marks that side. It stands from the start.
		if (iron) {
			ShowBulk();
			// Zero z rotation means horizontal. CreateBulks turns vertical walls by 90.
			if (Mathf.RoundToInt(transform.localEulerAngles.z) == 0) {
				//horiz.
				int x = Mathf.FloorToInt(transform.position.x / 2) + 1;
				int y = Mathf.RoundToInt(transform.position.y / 2) + 1;
				if (FieldManager.instance.bulksArrayHoriz[x, y] != null) {
					Destroy(FieldManager.instance.bulksArrayHoriz[x, y].gameObject);
				}
				FieldManager.instance.bulksArrayHoriz[x, y] = this;
				FieldManager.instance.squaresArray[x, y].irons[1] = true;
			}
			else {
				//vertic.
				int x = Mathf.RoundToInt(transform.position.x / 2) + 1;
				int y = Mathf.FloorToInt(transform.position.y / 2) + 1;
				if (FieldManager.instance.bulksArrayVertic[x, y] != null) {
					Destroy(FieldManager.instance.bulksArrayVertic[x, y].gameObject);
				}
				FieldManager.instance.bulksArrayVertic[x, y] = this;
				FieldManager.instance.squaresArray[x, y].irons[0] = true;
			}
		}
		transform.parent = FieldManager.instance.bulks;
	}

	public void ShowBulk() {
		// Tweening from the current scale lets a show or hide reverse mid-way without a jump.
		tweenSc.from = transform.localScale;
		tweenSc.to = new Vector3(1.01f, 1.01f, 1.01f);
		tweenSc.ResetToBeginning();
        tweenSc.enabled = true;
	}

	public void HideBulk() {
		tweenSc.from = transform.localScale;
		tweenSc.to = Vector3.zero;
		tweenSc.ResetToBeginning();
        tweenSc.enabled = true;
	}
}
