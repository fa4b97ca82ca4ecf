/*
 * Typed collection of construct objects that also acts like one: it has its own envelope and
 * selection state and finds items by id, by nearest point or by intersection. Id lookups come in
 * two forms, the first match or every match with its index, for when an id occurs more than once.
 */
using System.Collections.Generic;

namespace FOG.Interfaces {
	public interface IConstructPrimitiveArray<T> where T : IConstructObject {
		bool IsEmpty { get; }

		int Count { get; }


		void AddRange(IEnumerable<T> constructObjects);

		void Add(T constructObject);


		T this[int index] { get; }


		IDomain2D MaxEnvelope { get; set; }

		bool IsSelected { get; set; }


		T FindFirstById(string id);

		IList<IIndexedConstructObject<T>> FindAllById(string id);

		void Clear();


		IDomain2D GetElementExtent();

		string[] GetIdsAsArray();

		/// <summary>
		/// Returns a position, not an item, so callers index back into the array.
		/// </summary>
		int FindNearest(IPoint2D point2D);

		string FindIntersectingItemId(IPoint2D point2D);

		string FindIntersectingItemId(IDomain2D domain2D);


		bool DeselectAll();

		bool SelectAll();

		bool Select(IPoint2D point2D);

		bool Select(IDomain2D domain2D);
	}
}
