using System.Collections.Generic;
using System.ComponentModel;

namespace Evdania.Business.Framework
{
	/// <summary>
	/// A bindable list of entities of a system.
	/// </summary>
	public class EvdaniaBindingList<T> : BindingList<T>
	{
		public EvdaniaBindingList()
		{
		}

		public EvdaniaBindingList(IList<T> list) : base(list)
		{
		}
	}
}
