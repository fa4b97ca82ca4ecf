using System.Collections.Generic;

namespace Evdania.Business.Framework
{
	/// <summary>
	/// A named database entity that keeps references to the entities linked with it.
	/// </summary>
	public abstract class BusinessEntity : DatabaseEntity
	{
		private readonly List<BusinessEntity> listRefs = new List<BusinessEntity>();

		public virtual string Name { get; set; }

		/// <summary>
		/// Entities linked with this one, e.g. the areas of a catchment or the links of a structure.
		/// </summary>
		public List<BusinessEntity> ListRefs
		{
			get
			{
				return listRefs;
			}
		}
	}
}
