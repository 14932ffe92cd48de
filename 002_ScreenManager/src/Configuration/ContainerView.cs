/*
 * Config element that binds a channel name to the Name of an element inside a configured window.
 */
using System.Configuration;

namespace ScreenManager.Configuration
{
	public class ContainerView : ConfigurationElement
	{
		[ConfigurationProperty("containerName",
			DefaultValue = "name", IsRequired = true),
		StringValidator(MinLength = 1)]
		public string ContainerName
		{
			get { return (string)this["containerName"]; }
			set { this["containerName"] = value; }
		}

		/// <summary>
		/// Collection key, compared with the channel passed to GetChannelContainer.
		/// </summary>
		[ConfigurationProperty("name",
			DefaultValue = "All", IsRequired = true, IsKey = true),
		StringValidator(MinLength = 1)]
		public string Name
		{
			get { return (string)this["name"]; }
			set { this["name"] = value; }
		}
	}
}
