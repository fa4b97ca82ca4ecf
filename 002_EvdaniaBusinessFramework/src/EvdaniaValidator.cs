using System.Collections.Generic;
using Evdania.Basestructures.Enums;

namespace Evdania.Business.Framework
{
	/// <summary>
	/// The findings of the last validation of a system.
	/// </summary>
	public class EvdaniaValidator
	{
		private readonly List<ValidationResult> results = new List<ValidationResult>();

		public List<ValidationResult> GetList()
		{
			return new List<ValidationResult>(results);
		}

		public void Add(ValidationResult result)
		{
			results.Add(result);
		}

		public void Clear()
		{
			results.Clear();
		}
	}

	/// <summary>
	/// One finding of a validation: the object, the value concerned and the message.
	/// </summary>
	public class ValidationResult
	{
		public ValidationResult(string objekttyp, string objektname, string property, string message, ValidationType typ)
		{
			Objekttyp = objekttyp;
			Objektname = objektname;
			Property = property;
			Message = message;
			Typ = typ;
		}

		public string Objektname { get; private set; }

		public string Objekttyp { get; private set; }

		public string Property { get; private set; }

		public string Message { get; private set; }

		public string Category { get; set; }

		public ValidationType Typ { get; private set; }
	}
}
