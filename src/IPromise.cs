/// <summary>
/// Read-only result holder; HasValue reports whether Value is set.
/// </summary>
public interface IPromise<T> {
	bool HasValue { get; }
	T Value { get; }
}
