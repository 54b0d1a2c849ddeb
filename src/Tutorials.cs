/*
 * Drives one tutorial hint object whose behaviour is chosen by the `type` value set on the
 * component. `Start` fills its label from `Strings.tutorials`. `Update` then shows, hides or
 * destroys the object each frame, reading the move count and line mode that `FieldManager` and
 * `LinesManager` expose through their static instances. An object of any type is destroyed once
 * `FieldManager` exists but is disabled.
 */
using UnityEngine;

public class Tutorials : MonoBehaviour {
      /// <summary>
      /// Type 1 is a label removed after the first move, type 2 a pulsing sprite, and type 3 a
      /// label shown only after the first move; types 4 to 6 only receive text in `Start`. Types 3
      /// to 6 read the tutorial slot one below their own value.
      /// </summary>
      public int type;
	// Use this for initialization
	void Start () {
            switch(type){
                  case 1: 
                  GetComponent<UILabel>().text = Strings.tutorials[1];
                  break;
                  case 3: 
                        GetComponent<UILabel>().text = Strings.tutorials[2];
                        break;
                  case 4: 
                        GetComponent<UILabel>().text = Strings.tutorials[3];
                        break;
                  case 5: 
                        GetComponent<UILabel>().text = Strings.tutorials[4];
                        break;
                  case 6: 
                        GetComponent<UILabel>().text = Strings.tutorials[5];
                        break;
            }
	}
	
	// Update is called once per frame
	void Update () {
            switch (type)
            {
                  case 1:
                        if (FieldManager.instance.numOfMoves > 0)
                        {
                              Destroy(gameObject);
                        }
                        break;
                  case 2:
                        // `n - floor(n/4)*4` equals `n % 4` for non-negative `n`, so the sprite is
                        // hidden unless the remainder is 1. For example, 5 moves gives 5 - 4 = 1
                        // and shows it, while 6 gives 2 and hides it. Line mode hides it
                        // regardless.
                        if (LinesManager.instance.lineMode || FieldManager.instance.numOfMoves - Mathf.FloorToInt(FieldManager.instance.numOfMoves/4f) * 4 != 1)
                        {
                              GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                        }
                        else
                        {
                              // Alpha 0 marks the hidden state, so the tweens restart only on the
                              // frame the sprite reappears rather than on every frame.
                              if (GetComponent<SpriteRenderer>().color.a == 0f)
                              {
                                    GetComponent<TweenPosition>().ResetToBeginning();
                                    GetComponent<TweenPosition>().enabled = true;
                                    GetComponent<TweenScale>().ResetToBeginning();
                                    GetComponent<TweenScale>().enabled = true;
                                    GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
                              }
                        }
                        break;
                  case 3:
                        if (FieldManager.instance.numOfMoves == 0)
                        {
                              // Checking alpha first avoids assigning a new colour on every frame
                              // while the visibility state is unchanged.
                              if (GetComponent<UILabel>().color.a != 0){
                                    GetComponent<UILabel>().color = new Color(1, 1, 1, 0);
                              }
                        }
                        else
                        {
                              if (GetComponent<UILabel>().color.a == 0)
                              {
                                    GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
                              }
                        }
                        break;
            }
            // Checked for every type after the switch; the null test skips the check when no field
            // manager instance is set.
            if (FieldManager.instance != null && !FieldManager.instance.enabled)
            {
                  Destroy(gameObject);
            }
	}
}
