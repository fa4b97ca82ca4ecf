/*
 * Holds one metadata record: a name, an optional geometry and column values keyed by column name.
 * Reading a column that was never set returns null instead of throwing.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
	internal class MetaDataLine
	{
		public MetaDataLine(string name)
		{
			Values = new Dictionary<string, object>();
			Name = name;
		}

		public IGeometry Geometry { get; set; }

		public string Name { get; private set; }

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Performanz")]
		public string[] ColumnNames
		{
			// Builds a new array from the dictionary keys on every call.
			get { return Values.Keys.ToArray(); }
		}

		private Dictionary<string, object> Values { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public object this[string columnName]
		{
			get
			{
				if (!Values.ContainsKey(columnName))
				{
					return null;
				}

				return Values[columnName];
			}
			set
			{
				// Assigning adds the column or overwrites an existing value.
				Values[columnName] = value;
			}
		}
	}
}
