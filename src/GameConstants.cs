public class GameConstants {
	public static string sceneToLoad;
	public static int isGameComp;
	public static bool wasInGamePlay;
	public static int AdShowTime;
}
