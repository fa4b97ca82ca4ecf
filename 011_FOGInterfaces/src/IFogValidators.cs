using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Interface for <c>FogValidatorsClass</c> which is a repository of
	/// validator definitions for each type of fog object.
	/// </summary>
	public interface IFogValidators
	{
		#region Validator execution section

        [System.Obsolete("Not used at all anymore!")]
        IFogValidationResult ValidateForLiveWarning(IFogObject sender, string propertyName, object value);

        /// <summary>
        /// predefinedValues lets the caller supply values to use during validation.
        /// </summary>
        IFogValidationResult ValidateForLiveWarning(IFogObject sender, string propertyName, object value, IFOGValuesDictionary predefinedValues);

		/// <summary>
		/// Full run used for the error checking feature.
		/// </summary>
		void ValidateForErrorChecking();

		#endregion

		#region Getting validators section

		ICollection<string> GetAllGroups();

        IList<IFogValidationDefinition> GetGroupValidations(string groupName);

		#endregion
		#region Store

		/// <summary>
		/// Persists the validator definitions.
		/// </summary>
		void Store();

		#endregion Store
	}
}
