/// <summary>
/// Holds fixed build strings: a version, a build code, a build time and a bundle id.
/// </summary>
public static class BundleVersion {
	public static readonly string version	= "1.0.13";
	public static readonly string code		= "25";
	public static readonly string time		= "160414.170839";
	public static readonly string id		= "com.evlerel.SKDERBYOFKING";
}
