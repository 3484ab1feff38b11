// Stand-in for the EZ GUI controls (Above and Beyond Software): labels, sprites, buttons, toggles, bars, text fields, scroll lists; host input enters through OnInput.
using System.Collections.Generic;
using UnityEngine;

public delegate void EZInputDelegate(ref POINTER_INFO ptr);
public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);

public struct POINTER_INFO {
	public enum INPUT_EVENT { NO_CHANGE, PRESS, TAP, DRAG }
	public INPUT_EVENT evt;
	public Vector3 inputDelta;
}

/// <summary>The keyboard's side of a control: typed text, then commit.</summary>
public interface IKeyFocusable {
	string Content { get; }
	string SetInputText(string text, ref int insertionPoint);
	void Commit();
}

public interface IUIListObject {
	GameObject gameObject { get; }
}

public class SpriteText : MonoBehaviour {
	public string Text = "";
	public Color Color = Color.white;
	public void SetColor(Color c) => Color = c;
}

/// <summary>Shows the part of its texture given by the lower-left pixel (rows counted from the top) and the pixel size.</summary>
public class SimpleSprite : MonoBehaviour {
	public Texture2D texture;
	public Vector2 pixelDimensions, lowerLeftPixel;
	public void SetTexture(Texture2D tex) => texture = tex;
	public void SetPixelDimensions(int w, int h) => pixelDimensions = new Vector2(w, h);
	public void SetLowerLeftPixel(int x, int y) => lowerLeftPixel = new Vector2(x, y);
}

public class UIProgressBar : MonoBehaviour {
	public float Value;
	public Color Color = Color.white;
}

public abstract class UIControl : MonoBehaviour {
	public bool controlIsEnabled = true;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;
	EZInputDelegate _input;

	public SpriteText spriteText => gameObject.GetComponentInChildren<SpriteText>();
	public void SetInputDelegate(EZInputDelegate del) => _input = del;
	public void RemoveInputDelegate(EZInputDelegate del) => _input -= del;

	public void OnInput(POINTER_INFO ptr) {
		if (!controlIsEnabled || !gameObject.activeInHierarchy) return;
		_input?.Invoke(ref ptr);
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;
		Tapped();
		if (scriptWithMethodToInvoke && !string.IsNullOrEmpty(methodToInvoke)) scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
	}

	protected virtual void Tapped() { }
}

public class UIButton : UIControl {
	public Color Color = Color.white;
}

public class UIStateToggleBtn : UIControl {
	public string[] states = { "Selected", "Deselected" };
	public int state;

	public string StateName => states[state];

	public void SetToggleState(string stateName) {
		int i = System.Array.IndexOf(states, stateName);
		if (i >= 0) state = i;
	}

	protected override void Tapped() => state = (state + 1) % states.Length;
}

public class UITextField : UIControl, IKeyFocusable {
	public delegate void FocusDelegate(UITextField field);
	public delegate string ValidationDelegate(UITextField field, string text, ref int insertionPoint);

	[SerializeField] string _text = "";
	EZKeyboardCommitDelegate _commit;
	ValidationDelegate _validate;
	FocusDelegate _focus;

	public string Text {
		get { return _text; }
		set { _text = value; if (spriteText) spriteText.Text = value; }
	}

	public string Content => Text;
	public void SetCommitDelegate(EZKeyboardCommitDelegate del) => _commit = del;
	public void RemoveCommitDelegate(EZKeyboardCommitDelegate del) => _commit -= del;
	public void SetValidationDelegate(ValidationDelegate del) => _validate = del;
	public void AddFocusDelegate(FocusDelegate del) => _focus += del;
	public void RemoveFocusDelegate(FocusDelegate del) => _focus -= del;
	protected override void Tapped() => _focus?.Invoke(this);

	public string SetInputText(string text, ref int insertionPoint) {
		if (controlIsEnabled) Text = _validate == null ? text : _validate(this, text, ref insertionPoint);
		return Text;
	}

	public void Commit() {
		if (controlIsEnabled) _commit?.Invoke(this);
	}
}

public class UIListItemContainer : MonoBehaviour, IUIListObject { }

public class UIScrollList : MonoBehaviour {
	public Vector2 viewableArea;
	public bool spacingAtEnds = true;
	public float itemSpacing, extraEndSpacing, ScrollPosition;
	readonly List<UIListItemContainer> _items = new List<UIListItemContainer>();

	public IUIListObject CreateItem(GameObject prefab) {
		var go = (GameObject)Instantiate(prefab);
		go.transform.parent = transform;
		var item = go.GetComponent<UIListItemContainer>();
		_items.Add(item);
		RepositionItems();
		return item;
	}

	public void RepositionItems() {
		_items.RemoveAll(i => !i);
		// Items are stacked straight down by itemSpacing alone here, ignoring their sizes,
		// spacingAtEnds and extraEndSpacing, which EZ GUI's list uses when it lays items out.
		for (int i = 0; i < _items.Count; i++) _items[i].transform.localPosition = new Vector3(0, -i * itemSpacing, 0);
	}

	public void ClearList(bool destroy) {
		if (destroy) _items.ForEach(i => Destroy(i.gameObject));
		_items.Clear();
	}

	/// <summary>
	/// The position jumps at once to the item's share of the list, so index 2 of 5 items gives 0.5,
	/// and scrollTime is ignored, where EZ GUI scrolls there over scrollTime seconds.
	/// </summary>
	public void ScrollToItem(int index, float scrollTime) => ScrollPosition = _items.Count > 1 ? Mathf.Clamp01(index / (_items.Count - 1f)) : 0;

	/// <summary>
	/// The camera is ignored and the pixel size is stored as it is, where EZ GUI converts the
	/// pixels into world units through that camera.
	/// </summary>
	public void SetViewableAreaPixelDimensions(Camera cam, int width, int height) => viewableArea = new Vector2(width, height);
}

public class EZScreenPlacement : MonoBehaviour { }
