namespace FOG.Interfaces
{
    /// <summary>
    /// A result layer described by its feature class or table, its display field and a definition
    /// query.
    /// </summary>
    public interface IFogStandardResultLayerInfo : IFogResultLayerInfo
    {
        /// <summary>
        /// Feature class name.
        /// </summary>
        string FeatureClassName { get; set; }

        /// <summary>
        /// Table name
        /// </summary>
        string TableName { get; set; }

        /// <summary>
        /// Display field name
        /// </summary>
        string DisplayFieldName { get; set; }

        /// <summary>
        /// Definition query
        /// </summary>
        string DefinitionQuery { get; set; }
    }
}
