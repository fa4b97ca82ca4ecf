using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Describes a validation error found in a file base.
    /// </summary>
    public interface IHe7NativeObjectModelValidationError
    {
        /// <summary>
        /// Gets or sets the name of the object.
        /// </summary>
        string ObjectName { get; set; }

        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        string ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the name of the property in question.
        /// </summary>
        string Property { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Gets or sets the error category.
        /// </summary>
        string Category { get; set; }

        /// <summary>
        /// Gets or sets the message type (<see cref="FogMessageType"/>).
        /// </summary>
        FogMessageType Typ { get; set; }
    }
}
