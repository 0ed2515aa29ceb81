/// <summary>
/// Static flags and strings shared through the class itself rather than through instances.
/// Defaults: preview off, unchecked, empty strings, demo start and name display on, reset
/// coordinates zero.
/// </summary>
[System.Serializable]
public class RegisterVars : UnityEngine.MonoBehaviour {
	[System.NonSerialized]
	public static bool Preview = false;
	
	[System.NonSerialized]
	public static bool Checked = false;
	
	[System.NonSerialized]
	public static string DemoSplashScreen = "";
	
	[System.NonSerialized]
	public static string RegName = "";
	
	[System.NonSerialized]
	public static bool StartDemo = true;
	
	[System.NonSerialized]
	public static bool ShowRegName = true;
	
	[System.NonSerialized]
	public static int ResetScreenX;
	
	[System.NonSerialized]
	public static int ResetScreenY;
}
