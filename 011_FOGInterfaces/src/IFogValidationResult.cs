namespace FOG.Interfaces
{
    /// <summary>
    /// Interface with data set during validation of object. 
    /// It can contains invalid property name, invalid object 
    /// itself and validated value.
    /// </summary>
    public interface IFogValidationResult
    {
        /// <summary>
        /// Result caption prompted for specific value during error checking.
        /// </summary>
        string Caption { get; set;}

        /// <summary>
        /// Invalid object.
        /// </summary>
        IFogObject FogObject { get; set; }

        /// <summary>
        /// Message prompted for specific value during error checking.
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Invalid property name.
        /// </summary>
        string PropertyName { get; set; }

        /// <summary>
        /// Indicates whether value has been validated.
        /// </summary>
        bool Validated { get; set; }

        /// <summary>
        /// Validated object.
        /// </summary>
        FogValidationResultTypes ValidationResultType { get; set; }
        
        /// <summary>
        /// Validated value.
        /// </summary>
        object Value { get; set; }
    }
}
