/*
 * Keeps views in push order with the last one on top, each with a result callback. Push
 * instantiates the prefab under the manager, configures the view, closes or hides the view below,
 * and starts the new view's Display. OnClosed removes and destroys a view, redisplays the new top
 * if the top closed, resets the manager's input limits when the stack empties, and hands the
 * result on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The views of one manager, the top one shown; each hands its result to its callback when it closes.
/// </summary>
public class ViewStack
{
	private readonly List<BaseViewAbstract> _views = new List<BaseViewAbstract>();
	private readonly Dictionary<BaseViewAbstract, Action<object>> _callbacks = new Dictionary<BaseViewAbstract, Action<object>>();

	public ViewStack(ViewManager manager)
	{
		Manager = manager;
	}

	public ViewManager Manager { get; private set; }

	public BaseViewAbstract Current
	{
		get { return _views.Count > 0 ? _views[_views.Count - 1] : null; }
	}

	public void Push<TIn, TOut>(ViewEnum viewType, TIn data, Action<TOut> callback = null, bool removeCurrentDialogFromStack = false)
	{
		var go = (GameObject)Object.Instantiate(Resources.Load<GameObject>(viewType.Prefab));
		go.transform.parent = Manager.transform;
		var view = go.GetComponent<BaseView<TIn, TOut>>();
		view.Configure(data);
		var below = Current;
		if (below && removeCurrentDialogFromStack)
		{
			_views.Remove(below);
			below.Close();
		}
		else if (below)
		{
			Manager.StartCoroutine(below.Hide());
		}
		_views.Add(view);
		_callbacks[view] = r => { if (callback != null) callback((TOut)r); };
		Manager.StartCoroutine(view.Display(this));
	}

	public void OnClosed(BaseViewAbstract view)
	{
		// Read before removal, because Current changes once the view is gone.
		bool top = view == Current;
		_views.Remove(view);
		view.WillDestroy();
		Object.Destroy(view.gameObject);
		if (top && Current) Manager.StartCoroutine(Current.Display(this));
		if (_views.Count == 0)
		{
			Manager.LimitInputToDialogs(false);
			Manager.ClickAnywhereToClose(false);
		}
		// Called last, so the callback sees the stack already updated.
		var done = _callbacks[view];
		_callbacks.Remove(view);
		done(view.GetResult());
	}
}
