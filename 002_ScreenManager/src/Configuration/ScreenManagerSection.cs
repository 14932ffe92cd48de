/*
 * Root config section, read under the name screenManagerSection, holding global screen options and
 * the list of windows.
 */
using System.Configuration;
using System.Windows;

namespace ScreenManager.Configuration
{
	public class ScreenManagerSection : ConfigurationSection
	{
		[ConfigurationProperty("maximize",
			DefaultValue = "true", IsRequired = false)]
		public bool Maximize
		{
			get { return (bool)this["maximize"]; }
			set { this["maximize"] = value; }
		}

		/// <summary>
		/// When true, an out-of-range numeric screen setting falls back to the window's
		/// onNoScreenAvailable value.
		/// </summary>
		[ConfigurationProperty("redirectionOnNoAvailable",
			DefaultValue = "true", IsRequired = false)]
		public bool RedirectionOnNoAvailable
		{
			get { return (bool)this["redirectionOnNoAvailable"]; }
			set { this["redirectionOnNoAvailable"] = value; }
		}

		/// <summary>
		/// Required; each window element in it is keyed by its name.
		/// </summary>
		[ConfigurationProperty("windows", IsDefaultCollection = false, IsRequired = true)]
		[ConfigurationCollection(typeof(WindowCollection),
			AddItemName = "window",
			ClearItemsName = "clear",
			RemoveItemName = "remove")]
		public WindowCollection Windows
		{
			get { return this["windows"] as WindowCollection; }
		}
	}
}
