/// <summary>
/// Lists roll outcomes; GameDisplay picks one from the game's last ball.
/// </summary>
public enum Result {
	Miss,
	Spare,
	Simple,
	Strike
}
