/// <summary>
/// The game's settings: times scales every waiting time.
/// </summary>
public static class Params {

	public static float times = 1f;

	public static void reduceTimes () {
		times = 0.5f;
	}
}
