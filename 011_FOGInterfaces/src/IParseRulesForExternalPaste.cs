namespace FOG.Interfaces
{
    /// <summary>
    /// Interface for files which contain the rules for pasting content into a fog table element
    /// </summary>
    public interface IParseRulesForExternalPaste
    {
        /// <summary>
        /// Method that uses the rules to fill the element row with content
        /// </summary>
        /// <param name="specialObject">table based object the row is in</param>
        /// <param name="point">table row that should be applied</param>
        /// <param name="rowComponentsAsString">values of the row component in string format</param>
        /// <returns>true if content was pasted; false othwerwise</returns>
        bool TryUpdateRowWithParsedValues(IFogTableBasedSpecialItem specialObject, IFogSpecialTablePoint point, string[] rowComponentsAsString);
    }
}
