/*
 * Becomes ready on the first event: the constructor subscribes OnEvent, which sets HasValue and
 * unsubscribes itself, while Value stays null.
 */
using System;

public class EventPromise : IPromise<object> {
	readonly Action<Action> unsubscribe;

	public EventPromise (Action<Action> subscribe, Action<Action> unsubscribe) {
		this.unsubscribe = unsubscribe;
		subscribe(OnEvent);
	}

	public bool HasValue { get; private set; }
	public object Value { get; private set; }

	void OnEvent () {
		HasValue = true;
		unsubscribe(OnEvent);
	}
}
