using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the views of its stack under itself; the click blocker behind them stops other input and,
/// when asked, closes the top view on a tap.
/// </summary>
public class ViewManager : MonoBehaviour
{
	public Camera ViewCamera;
	public UIButton ClickBlocker;
	public float ClickBlockerAlpha = 0.5f;
	private ViewStack _stack;
	private bool _clickToClose;

	public static ViewManager Instance { get; private set; }

	public BaseViewAbstract CurrentView
	{
		get { return _stack.Current; }
	}

	private void Awake()
	{
		Instance = this;
		_stack = new ViewStack(this);
	}

	public void Display<TIn, TOut>(ViewEnum viewType, TIn data)
	{
		_stack.Push<TIn, TOut>(viewType, data);
	}

	public virtual IEnumerator AnimateIn(BaseViewAbstract view)
	{
		yield break;
	}

	public virtual IEnumerator AnimateOut(BaseViewAbstract view)
	{
		yield break;
	}

	public void LimitInputToDialogs(bool limit)
	{
		LimitInputToDialogs(limit, ClickBlockerAlpha);
	}

	public void LimitInputToDialogs(bool limit, float clickBlockerAlpha)
	{
		ClickBlocker.gameObject.SetActive(limit);
		var c = ClickBlocker.Color;
		c.a = clickBlockerAlpha;
		ClickBlocker.Color = c;
	}

	public void ClickAnywhereToClose(bool value)
	{
		_clickToClose = value;
	}

	private void OnClickBlocker()
	{
		if (_clickToClose && CurrentView) CurrentView.Close();
	}
}
