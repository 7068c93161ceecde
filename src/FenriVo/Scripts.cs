using UnityEngine;
using UnityEngine.SceneManagement;

namespace FenriVo
{
/// <summary>
/// Parameterless event callback signature.
/// </summary>
public delegate void EmptyEventHandler();
}



namespace DraviRa
{
	/// <summary>
	/// Selects between the two kinds of configuration JSON.
	/// </summary>
	public enum TypeJson{
		ProjectInfo,
		BuildParams
	}
	
	 /// <summary>
	 /// Static holder for loaded project settings; _loaded marks whether they have been filled.
	 /// </summary>
	 internal static class  CyvoDex
	{
	public static string[] availableLanguages;
	public static string[] resolutions ;
	public static string bannerMethod;
	public static banPos bannerPosition;
	public static string orientation;
	public static bool _loaded;
	
	/// <summary>
	/// Banner position coordinates kept as strings.
	/// </summary>
	public struct banPos{
		public string x;
		public string y;
		
	}
	
	/// <summary>
	/// One quality preset, paired with a ram value.
	/// </summary>
	public struct CustomQualitySetting {
		public int ram;
		public int qualityLevel;
		public int masterTextureLimit;
	}
	public static CustomQualitySetting[] customQualitySettings;
	}
	
}


namespace CustomCode
{
	/// <summary>
	/// Separate parameterless delegate with the same shape as the one in FenriVo; the two are
	/// distinct types.
	/// </summary>
	public delegate void EmptyEventHandler ();
}
