using System.Collections;
using UnityEngine;

public class DialogManager : ViewManager
{
    private static DialogManager s_instance;

	/// <summary>
	/// Hides ViewManager.Instance so callers get the DialogManager type.
	/// </summary>
	new public static DialogManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                // NOTE: this is required because calling Find() on a unity object in code outside of a unity component without DontDestroyOnLoad() set will cause duplicate objects
                // to be returned if the scene is ever re-loaded (e.g. restart game level). This ensures the correct object is ALWAYS instantiated.
                DialogManager[] objs = Object.FindObjectsOfType<DialogManager>();
                if (objs.Length > 1)
                {
                    Debug.LogError("More than one instance of DialogManager was found!!");
                }
                
                if (objs.Length > 0)
                {
                    // With duplicates, the first one found wins and the others are only reported.
                    s_instance = objs[0];
                }
                else
                {
                    GameObject prefab = Resources.Load<GameObject>("Prefabs/Dialog Manager");
                    GameObject dialogManagerObject = (GameObject)Object.Instantiate(prefab);
                    // The component must sit on the prefab's root object, or this returns null.
                    s_instance = dialogManagerObject.GetComponent<DialogManager>();
                }
            }

            return s_instance;
        }
    }

    /// <summary>
    /// Dialogs here show and hide with no transition.
    /// </summary>
    public override IEnumerator AnimateIn (BaseViewAbstract view)
    {
        yield break;
    }
    
    public override IEnumerator AnimateOut (BaseViewAbstract view)
    {
        yield break;
    }
}
