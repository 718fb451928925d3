/// <summary>
/// The build number shown after "1." in the main menu's version label.
/// </summary>
public static class Version
{
	public static string valueShort = "0";
}
