/*
 * Coroutine that yields one frame at a time until the promise has a value.
 */
using System.Collections;

public static class Promises {
	public static IEnumerator WaitForResult<T> (IPromise<T> promise) {
		while(!promise.HasValue) {
			yield return null;
		}
	}
}
