/*
 * Base for stacked views that show and close through coroutines. Display stores the owning stack
 * and sets the manager's input limiting and click-to-close from this view's virtual hooks. It then
 * activates the object and waits for the entry animation before calling OnDisplay. Close plays the
 * exit animation, sets Done and then reports to the stack through OnClosed, while Hide only
 * animates out and deactivates.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using ClientSDK.Renrevel;

public abstract class BaseViewAbstract : BaseScript, IAsyncOp
{
    protected ViewStack _stack;
    protected bool _closed;
    public abstract void OnDisplay();
    public abstract void WillDestroy();
    /// <summary>
    /// NaN means no override, so Display then calls LimitInputToDialogs without an alpha argument.
    /// </summary>
    protected float _clickBlockerAlphaOverride = float.NaN;
    public virtual bool LimitInputToDialog() { return true; }
    
    public virtual bool ClickAnywhereToClose() { return false; }
    
    public virtual bool BlocksSwiping() { return true; }

    /// <summary>
    /// Default animations run through the stack's manager, so they need _stack, which Display
    /// assigns before animating.
    /// </summary>
    public virtual IEnumerator AnimateIn () { yield return StartCoroutine(_stack.Manager.AnimateIn(this)); }
    public virtual IEnumerator AnimateOut() { yield return StartCoroutine(_stack.Manager.AnimateOut(this)); }

    public void Awake()
    {
    }

    public IEnumerator Display(ViewStack stack)
    {
        _stack = stack;
        
        if (!float.IsNaN(_clickBlockerAlphaOverride))
        {
        	_stack.Manager.LimitInputToDialogs(LimitInputToDialog(), _clickBlockerAlphaOverride);
        }
	    else
	    {
        	_stack.Manager.LimitInputToDialogs(LimitInputToDialog());
	    }
        
        _stack.Manager.ClickAnywhereToClose(ClickAnywhereToClose());
        gameObject.SetActive(true);
        
        yield return StartCoroutine(AnimateIn());
        
        OnDisplay();
        
        // Ensure correct sizing for phone users
        ScaleForPhone scaler = gameObject.GetComponentInChildren<ScaleForPhone>();
        if (scaler && !scaler.ScaleOnStart)
        {
            scaler.ScaleNow();
        }
    }
    
    public virtual IEnumerator Hide()
    {
        yield return StartCoroutine(AnimateOut());
        gameObject.SetActive(false);
    }

    private IEnumerator CloseCo()
    {
        yield return StartCoroutine(AnimateOut());
        _closed = true;
        
		_stack.OnClosed(this);
    }
    
    public virtual Coroutine Close()
    {
		// Only an active object starts the close coroutine; otherwise null is returned, OnClosed
		// is never reached and Done stays false.
		if (this != null && gameObject.activeSelf)
		{	
			return StartCoroutine(CloseCo());
		}
        return null;
    }

    public bool Done { get { return _closed; } }
    
    public virtual object GetResult() { return null; }

    private void DestroyAsNeeded(GameObject go)
    {
        Destroy(go);
    }
}
