/*
 * Property bag read and written by name through stored and current values, typed getters, and
 * setters with or without validation.
 */
namespace FOG.Interfaces
{
	public interface IFogDynamicObject
	{
		object GetStoredValue(string propertyName);
		object GetValue(string propertyName);
        T? GetNullableValue<T>(string propertyName) 
			where T : struct;
		T GetValue<T>(string propertyName) 
			where T : class;
		IFogValidationResult SetValue(string name, object value);
		void SetValueNoValidation(string sName, object value);
	}
}
