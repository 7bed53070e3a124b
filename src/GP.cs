/// <summary>
/// Sign-in state of the game services. The sign-in itself is not rebuilt here: the loaded game
/// state sets these.
/// </summary>
public class GP {
	public static bool googleConnected;
	public static bool playFabConnected;
	public static string playFabID;
}
