using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.Interfaces
{
    /// <summary>
    /// A graph area that hold a longitudinal profile. This interface is introduced to have some
    /// extra properties that is needed by the area controls react and 
    /// add a more robust way for some graph area controls the replace themselfs
    /// in the ParentFrame.
    /// </summary>
    internal interface ILongitudinalProfileArea : IGraphArea, IResizableArea
    {

        /// <summary>
        /// The profile dataset with the profil to show
        /// </summary>
        ILongitudinalProfileDataset ProfileDataset { get; set; }
        /// <summary>
        /// Contains the style settings for the different kind of geometries in the profile.
        /// </summary>
        IFogContentPresentationSettings ContentPresentationSettings { get; set; }
        /// <summary>
        /// Set the drawerFactory used when drawing the shapes
        /// </summary>
        IProfileDrawersFactory DrawerFactory { set; }
    }
}
