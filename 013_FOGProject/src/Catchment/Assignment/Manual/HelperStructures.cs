/*
 * Holds a lightweight row id and an equality comparer for connection-table rows. The comparer
 * matches two rows only when all seven fields agree.
 */
using System.Collections.Generic;
using System.Diagnostics;

using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual
{
	/// <summary>
	/// Simple structure that contains OID for ArcGIS row, and it's visible name.
	/// 
	/// </summary>
	[DebuggerDisplay("OID = {ObjectId} | ID = {string.IsNullOrEmpty(Id) ? \"<empty>\" : Id,nq}")]
	public class SimplifiedRowName: ISimplifiedRowName
	{
		public SimplifiedRowName(int oid, string id)
		{
			Oid = oid;
			Id = id;
		}

		public int Oid { get; private set; }
		public string Id { get; private set; }
	}

	public class ConnectionTableRowComparer : EqualityComparer<IFogConnectionTableRow>
	{
		public override bool Equals(IFogConnectionTableRow x, IFogConnectionTableRow y)
		{
			// Reference equality, which also covers the case where both rows are null.
			if (x == y)
			{
				return true;
			}

			if (x == null || y == null)
			{
				return false;
			}

			return x.OID == y.OID
				&& x.Assigned == y.Assigned
				&& x.Changed == y.Changed
				&& x.Created == y.Created
				&& x.Locked == y.Locked
				&& x.ConnectionPointID == y.ConnectionPointID
				&& x.SourceItemID == y.SourceItemID;
		}

		/// <summary>
		/// XORs the same seven fields that Equals compares, so equal rows always get equal hashes.
		/// A null row hashes to 0.
		/// </summary>
		public override int GetHashCode(IFogConnectionTableRow obj)
		{
			if (obj != null)
			{
				var basic =
					obj.OID
					^ obj.Locked.GetHashCode()
					^ obj.Assigned.GetHashCode()
					^ obj.Changed.GetHashCode()
					^ obj.Created.GetHashCode();

				// A null id hashes like an empty string, which is only a collision, because Equals
				// still tells the two apart.
				var uniqueIDs =
					(obj.SourceItemID ?? string.Empty).GetHashCode()
					^ (obj.ConnectionPointID ?? string.Empty).GetHashCode();

				return basic ^ uniqueIDs;
			}

			return 0;
		}
	}
}
