using System;
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
	/// <summary>
	/// Represents row name (consists of "standard" rows name part [like object name] and its unique id)
	/// </summary>
	public class FogRowName : IFogRowName
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FogRowName"/> class that is without ID and OID
		/// </summary>
		/// <param name="element">Element, to which the name refers</param>
		public FogRowName(IFogElement element)
		{
			Element = element;
			// -1 marks a name whose record has no object id yet; callers assign OID once the row
			// exists in the table.
			OID = -1;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FogRowName"/> class that is without OID
		/// </summary>
		/// <param name="element">Element, to which the name refers</param>
		/// <param name="id">ID of the record in the row</param>
		public FogRowName(IFogElement element, string id)
			: this(element)
		{
			// ID is left null by the single-argument constructor, so names built that way carry
			// only the element and the -1 OID.
			ID = id;
		}

		#region IFogObjectName Members

		/// <summary>
		/// Information Object ID
		/// </summary>
		public string ID { get; set; }

		/// <summary>
		/// Information Object OID
		/// </summary>
		public int OID { get; set; }

		/// <summary>
		/// Defines which element the info is ment for
		/// </summary>
		public IFogElement Element { get; private set; }
        #endregion
	}

    /// <summary>
    /// The collection of <see cref="IFogRowName"/> instances
    /// </summary>
    public class FogRowNameCollection : IFogRowNameCollection
    {
        /// <summary>
        /// Names are grouped per element, so a lookup only searches the names of one element, never
        /// the whole collection.
        /// </summary>
        private readonly Dictionary<IFogElement, IFogElementRowNames> m_namesByElement =
            new Dictionary<IFogElement, IFogElementRowNames>();

        /// <summary>
        /// Kept beside the dictionary because dictionary order is not guaranteed; this list gives
        /// Elements in first-registration order.
        /// </summary>
        private readonly List<IFogElement> m_elements = new List<IFogElement>();

        /// <summary>
        /// Adds the new row name to the collection
        /// </summary>
        /// <param name="name">Row name to add</param>
        public void Add(IFogRowName name)
        {
            IFogElementRowNames elementNames;
            // The first name seen for an element creates its group, so every key in the dictionary
            // has at least one name.
            if (!m_namesByElement.TryGetValue(name.Element, out elementNames))
            {
                elementNames = new FogElementRowNames(name.Element);
                m_namesByElement.Add(elementNames.Element, elementNames);
                // The element goes into both structures at once, and Clear empties both, so they
                // never disagree about which elements exist.
                m_elements.Add(elementNames.Element);
            }
            elementNames.Add(name);
        }

        /// <summary>
        /// Adds the new row names to the collection
        /// </summary>
        /// <param name="names">Row name enumeration to add</param>
        public void Add(IEnumerable<IFogRowName> names)
        {
            foreach (IFogRowName item in names)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Determines whether the specified name is in the collection
        /// </summary>
        /// <param name="name">Name to check</param>
        /// <returns>True if specified name is in the collection, false otherwise</returns>
        public bool Contains(IFogRowName name)
        {
            IFogElementRowNames elementNames;
            // An element that was never registered has no group, which answers false without
            // creating an empty entry.
            if (!m_namesByElement.TryGetValue(name.Element, out elementNames))
            {
                return false;
            }
            return elementNames.Contains(name);
        }

        /// <summary>
        /// Gets all the names from element
        /// </summary>
        /// <param name="element">Element to collect names from</param>
        /// <returns>IFogElementRowNames instance of null if element was not registered yet 
        /// (collection of element string IDs)</returns>
        public IFogElementRowNames GetAllFromGroup(IFogElement element)
        {
            IFogElementRowNames result;
            // Unlike Contains, an unknown element gives null rather than an empty group, so
            // callers must check for null.
            if (!m_namesByElement.TryGetValue(element, out result))
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Gets the element enumeration for this collection
        /// </summary>
        public IEnumerable<IFogElement> Elements
        {
            get { return m_elements; }
        }

        /// <summary>
        /// Clears this collection
        /// </summary>
        public void Clear()
        {
            m_elements.Clear();
            m_namesByElement.Clear();
        }
    }
}
