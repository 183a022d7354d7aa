using System;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using Fentenor.Enums;

namespace Fentenor.Model
{
	#region PluginObject
	/// <summary>
	/// Describes a plugin file: name, version, type, modification date and size.
	/// </summary>
	[Serializable]
	public class PluginObject
	{		
		/// <summary>
		/// Plain data with no checks; FileSize starts at 0 until set.
		/// </summary>
		public string FileName { get; set; }

		public string Version { get; set; }

		public int Type { get; set; }

		public DateTime ModifiedDate { get; set; }

		public long FileSize { get; set; } = 0;

	}	// end of class PluginObject
	#endregion

	#region PluginPackage
	/// <summary>
	/// List of plugin applications, each with its plugins.
	/// </summary>
	[Serializable]
	public class PluginPackage
	{
		/// <summary>
		/// Starts as an empty list, so callers can add apps without a null check.
		/// </summary>
		public List<PluginApp> PluginAppList { get; set; } = new List<PluginApp>();

	}	// end of class PluginPackage

	[Serializable]
	public class PluginApp
	{
		public E_AppType AppType { get; set; }

		public string FilePath { get; set; }

		/// <summary>
		/// Each app starts with an empty plugin list rather than null.
		/// </summary>
		public List<Plugin> PluginList { get; set; } = new List<Plugin>();

	}	// end of class PluginApp

	[Serializable]
	public class Plugin
	{
		public string FileName { get; set; }

		public DateTime ModifiedDate { get; set; }

	}	// end of class Plugin
	#endregion
}
