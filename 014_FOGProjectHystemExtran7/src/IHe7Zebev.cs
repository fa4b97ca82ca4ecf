using FOG.Interfaces;
using System.ComponentModel;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// The interface to instances of the He7Zebev class.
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
    internal interface IHe7Zebev : IFogParameter
    {
        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        string Comments { get; set; }

        /// <summary>
        /// Gets or sets the comments1.
        /// </summary>
        string Comments1 { get; set; }

        /// <summary>
        /// Gets or sets the comments2.
        /// </summary>
        string Comments2 { get; set; }

        /// <summary>
        /// Gets the design.
        /// </summary>
        IHe7ZebevDesign Design { get; }

        /// <summary>
        /// Gets or sets the design frequency.
        /// </summary>
        double? DesignFrequency { get; set; }

        /// <summary>
        /// Gets or sets the group identifier.
        /// </summary>
        string GroupId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is automatic duration rain.
        /// </summary>
        bool IsAutomaticRainDuration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is equation18.
        /// </summary>
        bool IsEquation18 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is kostra.
        /// </summary>
        bool IsKostra { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is reduction.
        /// </summary>
        bool IsReduction { get; set; }

        /// <summary>
        /// Gets or sets the kostra dataset identifier.
        /// </summary>
        string KostraDatasetId { get; set; }

        /// <summary>
        /// Gets or sets the duration of the minimum rain.
        /// </summary>
        double? MinRainDuration { get; set; }

        /// <summary>
        /// Gets or sets the minimum run off coefficient end.
        /// </summary>
        double? MinRunoffCoefficientEnd { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the percent sealed.
        /// </summary>
        double? PercentSealed { get; set; }

        /// <summary>
        /// Gets or sets the intensity of the rain.
        /// </summary>
        double? RainIntensity { get; set; }

        /// <summary>
        /// Gets the results.
        /// </summary>
        IHe7ZebevResults Results { get; }

        /// <summary>
        /// Gets or sets the type of the sewer.
        /// </summary>
        HeSewerType System { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        string UserName { get; set; }
    }

    /// <summary>
    /// The interface for instances of the He7ZebevDesign class.
    /// </summary>
    /// <seealso cref="IFogParameterBuffer" />
    /// <seealso cref="FOG.Interfaces.IFogParameterBuffer" />
    /// <seealso cref="FOG.Interfaces.IFogObservableRowProvider" />
    /// <seealso cref="FOG.Interfaces.IFogRowProvider" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanging" />
    internal interface IHe7ZebevDesign : IFogParameterBuffer
    {
        /// <summary>
        /// Gets or sets the cross section list identifier.
        /// </summary>
        string CrossSectionListId { get; set; }

        /// <summary>
        /// Gets or sets the degree of filling.
        /// </summary>
        double? DegreeOfFilling { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is new design.
        /// </summary>
        bool IsNewDesign { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is standard cross section.
        /// </summary>
        bool IsStandardCrossSection { get; set; }

        /// <summary>
        /// Gets or sets the minimum diameter.
        /// </summary>
        double? MinDiameter { get; set; }

        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        He7ZebevParameterOrientation Orientation { get; set; }
    }

    /// <summary>
    /// /// This is the IHe7ZebevParameterSet interface.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IFogParameterSet" />
    internal interface IHe7ZebevParameterSet : IFogParameterSet
    {
        /// <summary>
        /// Gets the dataset.
        /// </summary>
        IFogUniqueIdRowProviderDataset<IHe7Zebev> Dataset { get; }
    }

    /// <summary>
    /// /// The interface class for instance of the He7ZebevResults class.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IFogParameterBuffer" />
    internal interface IHe7ZebevResults : IFogParameterBuffer
    {
        /// <summary>
        /// Gets or sets the results file.
        /// </summary>
        string ResultsFile { get; set; }

        /// <summary>
        /// Gets or sets the screen output.
        /// </summary>
        bool? ScreenOutput { get; set; }

        /// <summary>
        /// Gets or sets the series simulated output file.
        /// </summary>
        string SeriesSimOutputFile { get; set; }
    }
}
