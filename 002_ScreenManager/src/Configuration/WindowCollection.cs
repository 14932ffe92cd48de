/*
 * Holds the section's window elements as an add/remove/clear map keyed by each SMWindow's Name;
 * its enumeration order is the order GetWindowContainer searches.
 */
using System.Configuration;

namespace ScreenManager.Configuration
{
	public class WindowCollection : ConfigurationElementCollection
	{
		public override ConfigurationElementCollectionType CollectionType
		{
			get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
		}

		public SMWindow this[int index]
		{
			get { return (SMWindow)BaseGet(index); }
			set
			{
				// Replaces in place: any element at the index is removed before the new one is
				// inserted at that position.
				if (BaseGet(index) != null)
					BaseRemoveAt(index);
				BaseAdd(index, value);
			}
		}

		public void Add(SMWindow element)
		{
			BaseAdd(element);
		}

		public void Clear()
		{
			BaseClear();
		}

		public void Remove(SMWindow element)
		{
			BaseRemove(element.Name);
		}

		public void Remove(string name)
		{
			BaseRemove(name);
		}

		public void RemoveAt(int index)
		{
			BaseRemoveAt(index);
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new SMWindow();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((SMWindow)element).Name;
		}
	}
}
