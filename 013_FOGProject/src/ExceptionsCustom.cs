using System;

namespace FOG.Project
{
	/// <summary>
	/// The imported data from a imported project are not consistent.
	/// </summary>
	[Serializable]
	public class InconsistentProjectException : Exception
	{
		/// <summary>
		/// Thrown when the data of an imported project do not fit together.
		/// </summary>
		public InconsistentProjectException()
		{
		}

		public InconsistentProjectException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// A project is of an unknown type, when importing
	/// </summary>
	[Serializable]
	public class UnknownProjectTypeException : Exception
	{
		/// <summary>
		/// Thrown when the project being imported has a type that is not known.
		/// </summary>
		public UnknownProjectTypeException()
		{
		}

		public UnknownProjectTypeException(string message)
			: base(message)
		{
		}
	}
}
