using UnityEngine;

public class SquarePiece : MonoBehaviour {

	public int[] colors = new int[4];
	public int rotations = 0;
	[HideInInspector]
	public bool[] irons = new bool[4];

	TweenRotation tweenRot;
	TweenScale tweenScale;
	
	[HideInInspector]
	public bool used = false;

	[HideInInspector]
	public bool frozen = false;

	public bool pool;
	
	public int x;
	public int y;

	void Start()
	{
		tweenRot = GetComponent<TweenRotation>();
		tweenScale = GetComponent<TweenScale>();

		
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		transform.localPosition = pos;

		Vector3 rot = transform.localEulerAngles;
		if(rot.z < 0)
			rot.z = 360*(Mathf.Floor(rot.z/360)+1)-rot.z;
		rot.z = 90*Mathf.Round(rot.z/90);
		transform.localEulerAngles = rot;

		for(int i = 0; i < 4-Mathf.RoundToInt(transform.localEulerAngles.z/90); i++)
		{
			RotateSquareArray();
		}

		tweenRot.to = transform.localEulerAngles;

		tweenScale.from = Vector3.zero;
		tweenScale.to = transform.localScale;
		tweenScale.style = UITweener.Style.Once;
		tweenScale.duration = 0.3f;
		tweenScale.delay = 0;

		tweenScale.ResetToBeginning();
		tweenScale.enabled = true;
	}

	void Update()
	{
		Vector3 posn = transform.localPosition;

		if(tweenRot.enabled)
		{
			posn.z = 1;
			if(transform.localPosition.z != 1)
			{
				transform.localPosition = posn;
			}
		}
		else
		{
			posn.z = 0;
			if(transform.localPosition.z != 0)
			{
				transform.localPosition = posn;
			}
		}

		if(Input.GetMouseButtonUp(0) && LinesManager.instance.currentPos == 1)
			LinesManager.instance.ResetLine();
		else
		if(Input.GetMouseButtonUp(0) && LinesManager.instance.lineMode && LinesManager.instance.LastIsPool())
		{
			FieldManager.instance.CheckAllUsed();
			LinesManager.instance.ResetLine();
		}
	}
	
	public void Hide()
	{
		rigidbody2D.collider2D.enabled = false;
		
		tweenScale.from = Vector3.one;
		tweenScale.to = Vector3.zero;
		tweenScale.style = UITweener.Style.Once;
		var momentCurve = new AnimationCurve();
		momentCurve.AddKey(0,0); momentCurve.AddKey(1,1);
		tweenScale.animationCurve = momentCurve;
		tweenScale.delay = Random.Range(0f,0.2f);
		tweenScale.duration = 0.5f - tweenScale.delay;
		
		tweenScale.enabled = true;
		tweenScale.ResetToBeginning();
	}
	
	public void Buzz()
	{
		tweenScale.from = Vector3.one;
		tweenScale.to = Vector3.one/1.5f;
		tweenScale.style = UITweener.Style.Once;
		var momentCurve = new AnimationCurve();
		momentCurve.AddKey(0,0); momentCurve.AddKey(0.5f,1); momentCurve.AddKey(1,0);
		tweenScale.animationCurve = momentCurve;
		tweenScale.duration = 0.4f;
		tweenScale.delay = Random.Range(0f,0.2f);
		tweenScale.enabled = true;
		tweenScale.ResetToBeginning();
	}
	
	void OnMouseDown()
	{
		if(pool)
		{
			if(LinesManager.instance.lineMode)
				LinesManager.instance.ResetLine();
			
			LinesManager.instance.CreateLine(x,y);
			used = true;
		}
		else
		if(used && LinesManager.instance.lineMode)
		{
			if(LinesManager.instance.ContinueLine(x,y))
			{
				return;
			}
		}
		else if(LinesManager.instance.lineMode)
		{
			LinesManager.instance.ResetLine();
		}
		else
		{
			if(frozen)
				return;
			
			#if UNITY_WP8 || UNITY_METRO
			transform.localEulerAngles = tweenRot.to;
			tweenRot.from = transform.localEulerAngles;
			Vector3 tempVect = tweenRot.from;
			tempVect.z += 90;
			if(Mathf.Abs(tempVect.z) == 360)
				tempVect.z = 0;
			tweenRot.to = tempVect;
			tweenRot.ResetToBeginning();
			tweenRot.enabled = true;
			#else
			//rotate
			transform.localEulerAngles = tweenRot.to;
			tweenRot.from = transform.localEulerAngles;
			Vector3 tempVect = tweenRot.from;
			tempVect.z -= 90;
			if(Mathf.Abs(tempVect.z) == 360)
				tempVect.z = 0;
			tweenRot.to = tempVect;
			tweenRot.ResetToBeginning();
			tweenRot.enabled = true;
			#endif


			RotateSquareArray();
			SoundController.SoundPlay(Random.Range(1,8).ToString());

			FieldManager.instance.numOfMoves++;
			FieldManager.instance.AddMove(x, y);
			FieldManager.instance.UpdateAllBulks();
		}
	}
	
	void OnMouseEnter()
	{
		if (!Input.GetMouseButton (0)) return;

		if (!LinesManager.instance.lineMode) return;

		if(used)
		{
			LinesManager.instance.UndoLine(x,y);
		}
		else
		{
			used = LinesManager.instance.CreateLine(x,y);
		}
	}
	
	void RotateSquareArray()
	{
		int[] newArray = new int[4];
		newArray[0] = colors[3];
		
		for(var i = 1; i < 4; i++)
		{
			newArray[i] = colors[i-1];
		}
		
		colors = newArray;
	}

	public void UndoSquare()
	{
		transform.localEulerAngles = tweenRot.to;
		tweenRot.from = transform.localEulerAngles;
		Vector3 tempVect = tweenRot.from;
		tempVect.z += 90;
		if(Mathf.Abs(tempVect.z) == 360)
			tempVect.z = 0;

		tweenRot.to = tempVect;
		tweenRot.ResetToBeginning();
		tweenRot.enabled = true;
		
		int[] newArray = new int[4];
		newArray[3] = colors[0];
		
		for(var i = 2; i >= 0; i--)
		{
			newArray[i] = colors[i+1];
		}
		
		colors = newArray;
	}
}
