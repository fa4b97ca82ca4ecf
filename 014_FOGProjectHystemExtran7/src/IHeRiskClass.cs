using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using System.ComponentModel;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// The interface to instances of the HeRiskClass class.
    /// </summary>
    /// <seealso cref="IFogParameter" />
    /// <seealso cref="FOG.Interfaces.IFogParameter" />
    /// <seealso cref="FOG.Interfaces.IFogParameterBuffer" />
    /// <seealso cref="FOG.Interfaces.IFogObservableRowProvider" />
    /// <seealso cref="FOG.Interfaces.IFogRowProvider" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanging" />
    /// <seealso cref="FOG.Interfaces.IDistinguishable" />
    /// <seealso cref="FOG.Interfaces.IRenamable" />
    public interface IHeRiskClass : IFogParameter
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Gets or sets the impact.
        /// </summary>
        string Impact { get; set; }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        string Location { get; set; }

        /// <summary>
        /// Gets or sets the allowed overflow frequency.
        /// </summary>
        double? AllowedOverflowFrequency { get; set; }

        /// <summary>
        /// Gets or sets the allowed flooding frequency.
        /// </summary>
        double? AllowedFloodingFrequency { get; set; }

        /// <summary>
        /// Gets or sets the risk class type.
        /// </summary>
        ERisikoklasse? Type { get; set; }
    }

    /// <summary>
    /// /// This is the IHeRiskClassParameterSet interface.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IFogParameterSet" />
    internal interface IHeRiskClassParameterSet : IFogParameterSet
    {
        /// <summary>
        /// Gets the dataset.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHeRiskClass> Dataset { get; }
    }
}
