/*
 * Coroutine helpers for MonoBehaviours. WaitFor checks op.Done once per frame until it is true,
 * and StartAndWaitFor just starts the given routine.
 */
using System.Collections;
using ClientSDK.Renrevel;
using UnityEngine;

public class BaseScript : MonoBehaviour
{
	protected Coroutine WaitFor(IAsyncOp op)
	{
		return StartCoroutine(Until(op));
	}

	protected Coroutine StartAndWaitFor(IEnumerator routine)
	{
		return StartCoroutine(routine);
	}

	private IEnumerator Until(IAsyncOp op)
	{
		while (!op.Done) yield return null;
	}
}
