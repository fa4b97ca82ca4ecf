using System.Diagnostics.CodeAnalysis;

namespace FOG.Interfaces
{
    /// <summary>
    /// Interface for filtering a <see cref="FOG.Interfaces.IFogRowProviderDataset"/> based on specified subtype.
    /// </summary>
    public interface IFogSubtypeDatasetFilter : IFogDatasetFilter
    {
        /// <summary>
        /// Value of the subtype on which elements shall be filtered.
        /// Rows with this value will be included in the dataset and rows with other values will be excluded from the collection created for this instance.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "Applies to the general case of the setter.")]
        object SubtypeValue { get; set; }

        /// <summary>
        /// The name of the field that contains the value on which to filter out elements. Optional (for deferred initialization).
        /// If available, the field is determined automatically based on the element name.
        /// </summary>
        string SubtypeFieldName { get; set; }
    }
}
