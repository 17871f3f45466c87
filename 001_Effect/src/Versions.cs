/// <summary>
/// Build stamp. The build machine replaces the placeholder with its build number; a build made
/// elsewhere keeps it, and the console then shows "NA".
/// </summary>
public static class Versions
{
	public static string buildNumber = "@@BUILD_NUMBER@@";
}
