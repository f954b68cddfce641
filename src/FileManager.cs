using Newtonsoft.Json;
using UnityEngine;

public static class FileManager
{
	/// <summary>
	/// Reads the TextAsset at the Resources path (no extension) as Json.NET JSON; a missing asset
	/// is logged and gives default(T).
	/// </summary>
	public static T LoadConfigFromResources<T>(string resourcesPath)
	{
		TextAsset asset = Resources.Load<TextAsset>(resourcesPath);
		if (asset == null)
		{
			Debug.LogError("Config not found in Resources: " + resourcesPath);
			return default(T);
		}

		return JsonConvert.DeserializeObject<T>(asset.text);
	}
}
