/*
 * Enumerator that also exposes a typed Value, so callers can read a T while stepping the routine.
 */
using System.Collections;

public interface IAsyncRoutine<T> : IEnumerator
{
	T Value { get; }
}
