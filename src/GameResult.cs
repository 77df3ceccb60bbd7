/// <summary>
/// The last run's result, read by the results screen.
/// </summary>
public static class GameResult {
	public static int Distance;
	public static int Crystals;
}
