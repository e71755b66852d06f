using System;
using UnityEngine;

public class PluginManager
{
	private static PluginManager _instance;

	public static PluginManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new PluginManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// A new object, kept across scenes, holding a new plugin of the given type.
	/// </summary>
	public Component LoadPlugin(Type pluginType)
	{
		GameObject pluginObject = new GameObject(pluginType.Name);
		UnityEngine.Object.DontDestroyOnLoad(pluginObject);
		return pluginObject.AddComponent(pluginType);
	}
}
