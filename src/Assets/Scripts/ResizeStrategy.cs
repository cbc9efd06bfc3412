/// <summary>
/// Enumerates four ways to size content: fit, cover, stretch or none.
/// </summary>
public enum ResizeStrategy {
	Fit,
	Cover,
	Stretch,
	None
}
