using System;
using System.Collections.Generic;
using System.Globalization;

namespace FOG.Interfaces
{
    /// <summary>
    /// Root object of the add-in, giving access to description, version, licensing, cultures and
    /// settings.
    /// </summary>
    public interface IFogApplication : IBelnoTraLink, IFogApplicationLifeCycle
    {
        /// <summary>
        /// Returns the name and description of the product
        /// </summary>
        IFogApplicationDescription Description { get; }

        /// <summary>
        /// Shows "About" dialog of the application
        /// </summary>
        void ShowAbout();

        /// <summary>
        /// Version management tools for the application
        /// </summary>
        IFogApplicationVersion Version { get; }

        /// <summary>
        /// Project settings filter from Application perspective (e.g. global application settings)
        /// </summary>
        IFogProjectSettingsFilter SettingsFilter { get; }

        /// <summary>
        /// Extension environment
        /// </summary>
        IBelnoTraEnvironment ExtensionEnvironment { get; }

        /// <summary>
        /// Application licensing interface
        /// </summary>
        IFogApplicationLicensing Licensing { get; }
        
        /// <summary>
        /// Performs recognition and loading of an example data.
        /// This data will become avaliable when exampleData protection is requested.
        /// </summary>
        IExampleDataManager ExampleDataManager { get; }

        /// <summary>
        /// The list of all avaliable interface cultures for FOG.
        /// </summary>
        IList<CultureInfo> AvailableCultures { get; }

        /// <summary>
        /// The current interface language for FOG.
        /// May be null if currently inactive language is selected.
        /// In this case the system language is the current interface cultures.
        /// </summary>
        CultureInfo SelectedCulture { get; set; }

        /// <summary>
        /// The "New" template language for FOG.
        /// </summary>
        CultureInfo DefaultTemplateCulture { get; }

        /// <summary>
        /// The "Old" template language for FOG.
        /// </summary>
        CultureInfo LegacyTemplateCulture { get; }

        /// <summary>
        /// Internal and training modes are read-only flags fixed for the running instance.
        /// </summary>
        bool IsInInternalMode { get; }
        bool IsTrainingVersion { get; }

        /// <summary>
        /// Called by an extension when its license state changes, so that licensed features can be
        /// re-evaluated.
        /// </summary>
        void OnLicenceChange(IBelnoTra extension);

        /// <summary>
        /// True if templates based on the new template are should be kept when project SpatialReference changes.
        /// </summary>
        bool KeepDerivedTemplatesForSpatialReferences { get; }

        /// <summary>
        /// Retrieves stored settings for the defined extension.
        /// </summary>
        IFogSettings GetInputSettings(IBelnoTra extension);
    }
}
