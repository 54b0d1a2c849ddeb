/*
 * Opens screens and pop-ups by instantiating prefabs from `WindowTransform` under this object. It
 * tracks the current full-screen window in `prevWindow`, so the next `OpenWindow` destroys it.
 * `HideWindow` and `ShowWindow` reuse that same field to park and restore a window, so opening a
 * window while one is hidden destroys the hidden one.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
	/// <summary>
	/// Each enum value is used as an index into `WindowTransform`, so the array order must follow
	/// this declaration.
	/// </summary>
	public enum Window
	{
		MainScreen,
		GameScreen,
            PackSelect,
            LevelSelect,
            Options,
            WinScreen,
            StoreScreen,
            HintsIAP,
            PromoCode,
            LoadingScreen
	}
	public Transform[] WindowTransform;
	public Transform blockCollider;
	Transform prevWindow;

	public static UIManager instance;
	
	// Use this for initialization
	void Start () {
		instance = this;
		blockCollider.gameObject.SetActive(false);
	}
	
	public void OpenWindow(Window win) {
		Transform window = Instantiate(WindowTransform[(int)win]) as Transform;
		window.name = win.ToString();
		window.parent = transform;
		// Assigning `parent` keeps the world transform, so local scale is reset to undo scaling
		// inherited from the new parent.
		window.localScale = Vector3.one;
		
		// The old window is destroyed only after the new one exists; Unity's `Destroy` takes
		// effect at the end of the frame.
		if (prevWindow != null) {
			CloseWindow(prevWindow.gameObject);
		}
		
		
		prevWindow = window;
	}
	public void OpenPopUp(Window win) {
		Transform window = Instantiate(WindowTransform[(int)win], Vector3.zero, WindowTransform[(int)win].rotation) as Transform;
		window.name = win.ToString();
		window.parent = transform;
		window.localScale = Vector3.one;
		window.localPosition = Vector3.zero;
		
	}
      public void OpenChildPopUp(Window win, Transform parent)
      {
            Transform window = Instantiate(WindowTransform[(int)win], Vector3.zero, WindowTransform[(int)win].rotation) as Transform;
            window.name = win.ToString();
            window.parent = parent;
            window.localScale = Vector3.one;
            window.localPosition = Vector3.zero;
		
      }
	public void CloseWindow(GameObject PopUp){
		Destroy(PopUp);
	}
	
	public void HideWindow(Transform win) {
		prevWindow = win;
		win.gameObject.SetActive(false);
	}
	
	public void ShowWindow() {
		if (prevWindow != null) {
			prevWindow.gameObject.SetActive(true);
		}
		prevWindow = null;
	}
	
	public void BlockCollider(bool value) {
		blockCollider.gameObject.SetActive(value);
	}
	
}
