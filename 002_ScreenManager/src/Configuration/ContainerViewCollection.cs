/*
 * Holds one window's containerView entries as an add/remove/clear map keyed by each entry's Name,
 * so config remove elements and Remove(string) address entries by that name.
 */
using System.Configuration;

namespace ScreenManager.Configuration
{
	public class ContainerViewCollection : ConfigurationElementCollection
	{
		public override ConfigurationElementCollectionType CollectionType
		{
			get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
		}

		public ContainerView this[int index]
		{
			get { return (ContainerView)BaseGet(index); }
			// Replaces in place: any element at the index is removed before the new one is
			// inserted at the same position.
			set
			{
				if (BaseGet(index) != null)
					BaseRemoveAt(index);
				BaseAdd(index, value);
			}
		}

		public void Add(ContainerView element)
		{
			BaseAdd(element);
		}

		public void Clear()
		{
			BaseClear();
		}

		public void Remove(ContainerView element)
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
			return new ContainerView();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((ContainerView)element).Name;
		}
	}
}
