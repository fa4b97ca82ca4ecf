namespace FOG.Project.Validation
{
    using System;

    /// <summary>
    /// Validator to validate unique ids before proceeding to save
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class FogUniqueIdValidatorAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets whether or not the validation becomes global
        /// </summary>
        public bool IsGlobal { get; set; }
    }
}
