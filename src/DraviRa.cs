/*
 * Declares a TypeJson enum with ProjectInfo and BuildParams twice, once inside DraviRa and once
 * globally, plus static holders for project info and build parameters. DraviRa.CyvoDex and
 * MProjectInfo carry the same fields, including a banner position with string x and y. Each holder
 * also has a _loaded flag next to its fields.
 */
using UnityEngine;
using Score;
using AnimationOrTween;

namespace DraviRa {
	public enum TypeJson
	{
		ProjectInfo,
		BuildParams
	}
	static class CyvoDex {
		public static string[] availableLanguages;
		public static string[] resolutions;
		public static string bannerMethod;
		public static banPos bannerPosition;
		public static string orientation;
		public static bool _loaded;

		public struct banPos {
			public string x;
			public string y;
		}
	}
}

public enum TypeJson
{
	ProjectInfo,
	BuildParams
}

/// <summary>
/// These are plain static fields that keep their default null or false until assigned.
/// </summary>
public static class MBuildParams {
	public static string bundle;
	public static string innerID;
	public static string platform;
	public static string[] language;
	public static string payment;
	public static bool unlock;
	public static bool hasBanner;
	public static bool _loaded;
}

public static class MProjectInfo {
	public static string[] availableLanguages;
	public static string[] resolutions;
	public static string bannerMethod;
	public static banPos bannerPosition;
	public static string orientation;
	public static bool _loaded;
	
	public struct banPos {
		public string x;
		public string y;
	}
}
