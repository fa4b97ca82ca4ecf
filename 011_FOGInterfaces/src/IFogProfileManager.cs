namespace FOG.Interfaces
{
    /// <summary>
    /// Controls the profile window; Initialize should be called before the other members.
    /// </summary>
    public interface IFogProfileManager
    {
        /// <summary>
        /// Binds the manager to the extension.
        /// </summary>
        void Initialize(IBelnoTra belnoTra);

        /// <summary>
        /// Loads the map selection into the profile.
        /// </summary>
        void LoadMapSelectionToProfile();

        /// <summary>
        /// Shows the profile window with the profile it holds.
        /// </summary>
        void LoadProfileManager();

        /// <summary>
        /// Loads the given section into the longitudinal profile.
        /// </summary>
        void LoadSectionToLongitudinalProfile(IFogLongitudinalSection longitudinalSection);

        /// <summary>
        /// Shows the profile options.
        /// </summary>
        void ShowProfileOptions();

        /// <summary>
        /// Zooms the map to the current longitudinal section.
        /// </summary>
        void ZoomMapToCurrentLongitudinalSection();

        /// <summary>
        /// Closes the profile window.
        /// </summary>
        void CloseProfileWindow();

        /// <summary>
        /// Reloads the network values shown in the profile.
        /// </summary>
        void ReloadProfileNetworkValues();

        /// <summary>
        /// Copies the profile to an element of the layout.
        /// </summary>
        void MirrorProfileToLayoutElement();

        /// <summary>
        /// Turns the profile element selected in the layout, or else the layout's profile element,
        /// into plain graphics.
        /// </summary>
        void ConvertSelectedOrDefaultProfileElementToGraphics();

        /// <summary>
        /// Exports the layout once for each longitudinal section the user chooses, with that
        /// section in the layout's profile element.
        /// </summary>
        void BatchPrintExportProfiles();
    }
}
