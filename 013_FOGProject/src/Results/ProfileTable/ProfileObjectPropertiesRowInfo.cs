/*
 * Base for profile rows that show field values of one element type, read through the dataset's
 * values provider. It carries the element name, the field names and a separator, which starts
 * empty. Both readers swallow any exception thrown by the provider. GetValues then returns an
 * empty array, and GetUnformattedValue returns null.
 */
using FOG.Interfaces;
using FOG.Common;
using Resources = FOG.Common.Properties.Resources;

namespace FOG.Project.Results.ProfileTable
{
	public abstract class ProfileObjectPropertiesRowInfo : BaseProfileTableRowInfo, IProfileObjectPropertyRowInfo
	{
		protected ProfileObjectPropertiesRowInfo(string name, string caption, string units, string elementName, params string[] fieldNames)
			: base(name, caption, units)
		{
			ElementName = elementName;
			FieldNames = fieldNames;
			Separator = string.Empty;
		}

		public string ElementName { get; set; }
		public string Separator { get; set; }
		public string[] FieldNames { get; set; }

		protected virtual object[] GetValues(IConstructObject ownerObject, ILongitudinalProfileValuesProvider valuesProvider)
		{
			try
			{
				// A null result or a failing call yields an empty array, which callers show as the
				// no-value marker.
				var objectsValues = valuesProvider.GetValues(ownerObject, Name, ElementName, FieldNames);
				return objectsValues ?? new object[0];
			}
			catch
			{
				return new object[0];
			}
		}

		/// <summary>
		/// Reads a single field unformatted, keyed by this row's Name and ElementName; any failure
		/// from the provider yields null.
		/// </summary>
		protected object GetUnformattedValue(IConstructObject ownerObject, ILongitudinalProfileValuesProvider valuesProvider, string fieldName)
		{
			try
			{
				return valuesProvider.GetUnformattedValues(ownerObject, Name, ElementName, fieldName);
			}
			catch
			{
				return null;
			}
		}
	}
}
