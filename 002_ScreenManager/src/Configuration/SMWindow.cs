/*
 * Config element for one window: which Window type to create, which monitor and state it opens
 * with, and the containerViews that route channels into it.
 */
using System.Configuration;
using System.Windows;

namespace ScreenManager.Configuration
{
	public class SMWindow : ConfigurationElement
	{
		[ConfigurationProperty("containerViews",IsDefaultCollection = false, IsRequired = true)]
		[ConfigurationCollection(typeof(ContainerViewCollection),
			AddItemName = "containerView",
			ClearItemsName = "clear",
			RemoveItemName = "remove")]
		public ContainerViewCollection ContainerViews
		{
			get { return this["containerViews"] as ContainerViewCollection; }
		}

		/// <summary>
		/// Key in the windows map, also used as the WPF Name when looking for an already open
		/// window and assigned to a newly created one.
		/// </summary>
		[ConfigurationProperty("name",
			DefaultValue = "All", IsRequired = true, IsKey = true),
		StringValidator(MinLength = 1)]
		public string Name
		{
			get { return (string)this["name"]; }
			set { this["name"] = value; }
		}

		[ConfigurationProperty("onNoScreenAvailable",
			DefaultValue = "Main", IsRequired = false)]
		public string OnNoScreenAvailable
		{
			get { return (string)this["onNoScreenAvailable"]; }
			set { this["onNoScreenAvailable"] = value; }
		}

		/// <summary>
		/// Read by GetScreen: digits give an index into Screen.AllScreens, anything else the
		/// primary screen.
		/// </summary>
		[ConfigurationProperty("screen",
			DefaultValue = "Main", IsRequired = true),
		StringValidator(MinLength = 1, MaxLength = 4)]
		public string Screen
		{
			get { return (string)this["screen"]; }
			set { this["screen"] = value; }
		}

		/// <summary>
		/// Type name resolved with Type.GetType; the type must derive from Window, because the
		/// created instance is cast to it.
		/// </summary>
		[ConfigurationProperty("type",
			DefaultValue = "System.Windows.Window,System.Windows", IsRequired = true)]
		public string Type
		{
			get { return (string)this["type"]; }
			set { this["type"] = value; }
		}

		[ConfigurationProperty("windowState",
			DefaultValue = WindowState.Maximized,
			IsRequired = false)]
		public WindowState WindowState
		{
			get { return (WindowState)this["windowState"]; }
			set { this["windowState"] = value; }
		}
	}
}
