namespace FOG.Interfaces
{
    /// <summary>
    /// Saves or deletes a named group of parameter values when a dialog closes.
    /// </summary>
    public interface IParameterDialogManager
    {
        /// <summary>
        /// Saves the value. This is used when the dialog has been canceled, but the value should be saved anyway.
        /// </summary>
        /// <param name="valueGroupName">The name of the collection.</param>
        /// <param name="values">The actual parameters.</param>
        /// <returns></returns>
        /// <remarks>
        /// This method is only responsible for the actual saving of the parameters, not for validation or other "higher order" functions.
        /// </remarks>
        bool SaveValues(string valueGroupName, params object[] values);

        /// <summary>
        /// Deletes the values. This is used when the dialog canceled.
        /// </summary>
        /// <param name="valueGroupName">The name of the collection.</param>
        /// <param name="values">The actual parameters.</param>
        /// <returns></returns>
        /// <remarks>
        /// This method is only responsible for the actual deletion of the parameters, not for validation or other "higher order" functions.
        /// </remarks>
        bool DeleteValues(string valueGroupName, params object[] values);
    }
}
