using System;
using System.Globalization;

namespace FOG.Project.Objects.Row
{
	public class FogRowValueComparer
	{
		public bool AreEqualValues(object value1, object value2)
		{
			//if both are null we consider them equal
			if ((value1 == null) ? (value2 == null) : value1.Equals(value2))
			{
				return true;
			}
			//If one is null then it's not equal
			//If types are equal then use the Default Comparer
			//If they are not then try converting from on to the other
			//This solves the issue with int != short
			if ((value1 == null) || (value2 == null) || !(value1 is IConvertible) || !(value2 is IConvertible))
			{
				return false;
			}
			//one value might be enum = long, the other can be long integer
			if ((value1 is Enum) && !(value2 is Enum))
			{
				// The enum is converted to the type of the other value, for example an enum to
				// long, so the comparison is made on the number.
				return AreEqualWithConversionToSecondType(value1, value2);
			}
			if ((value2 is Enum) && !(value1 is Enum))
			{
				return AreEqualWithConversionToSecondType(value2, value1);
			}

			//Double types have rounding issues - for example double variables which were entered by user and saved to shape: 0.00001 has become 0.000009999999999999999 while being saved and read
			//That is why special comparer will be applied for them
			if ((value1 is double) && (value2 is double))
			{
				return AreEqualValues((double)value1, (double)value2);
			}
			//In case types are not matching, try comparing them after converting type: values 1 and 1.0f might be considered equal in this case
			return AreEqualWithConversionToSecondType(value1, value2) && AreEqualWithConversionToSecondType(value2, value1);
		}

		/// <returns><code>True</code> if conversion of first value type equals to the second value; <code>False</code> otherwise</returns>
		private bool AreEqualWithConversionToSecondType(object value1, object value2)
		{
			try
			{
				// The current culture is used, so conversions that go through strings depend on
				// the user's locale; a failed conversion counts as not equal.
				return (((IConvertible)value1).ToType(value2.GetType(),
				                                      CultureInfo.CurrentCulture)).Equals(value2);
			}
			catch (Exception)
			{
				return false;
			}
		}

		private bool AreEqualValues(double value1, double value2)
		{
			// An absolute tolerance of 1e-6, so 0.00001 and 0.000009999999999999999 compare equal,
			// while for large values only an almost exact match does.
			return (Math.Abs(value1 - value2) < 0.000001);
		}
	}
}
