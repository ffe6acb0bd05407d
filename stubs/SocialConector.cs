// Stand-in for the SocialConector share plug-in (a social posting service, not rebuilt): it prints the
// post and the image file it was handed, and posts nothing.
using System;
using System.IO;

public static class SocialConector
{
	public enum ServiceType
	{
		Twitter,
		Facebook,
	}

	public static void PostMessage(ServiceType type, string text, string url, string imagePath)
	{
		long size = File.Exists(imagePath) ? new FileInfo(imagePath).Length : -1;
		Console.WriteLine("SocialConector: " + type + " post \"" + text + "\" " + url + " image " + imagePath + " (" + size + " bytes)");
	}
}
