/// <summary>Values shared across the gameplay scripts.</summary>
public static class GameConstants {
	// The step reported by the last checkpoint reached (Trigger, trigger2).
	public static int trigger;
	// Games played, counted by the game-over screen.
	public static int gamePlayCount;
}
