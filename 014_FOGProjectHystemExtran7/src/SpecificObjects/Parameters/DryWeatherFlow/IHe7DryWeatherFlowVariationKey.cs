namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    using FOG.Interfaces;

    /// <summary>
    /// Eindeutige Datenbankbeschreibung einer Schmutzwasserkurve 
    /// </summary>
    /// <remarks>
    /// Ganglinien Schmutzwasser
    /// </remarks>
   internal interface IHe7DryWeatherFlowVariationKey : IFogUniqueRowId
    {
        /// <summary>
        /// Together with FactoryType this identifies one dry-weather flow curve in the database.
        /// </summary>
        string PatternId { get; }
        He7DryWeatherFlowFactorType FactoryType { get; }        
    }
}
