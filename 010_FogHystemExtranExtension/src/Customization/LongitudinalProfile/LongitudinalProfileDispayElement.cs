using System.Runtime.InteropServices;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

using Fog.Extension.Customization.LongitudinalProfile;

using FOG.GraphControls;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension.Customization.LongitudinalProfile
{
    /// <summary>
    /// Profile element of the page layout. It draws the profile of the source it mirrors; the
    /// synchronization flags tell the layout manager how the element follows that source. Converted
    /// to graphics, the profile it shows becomes plain graphic elements of the view.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("e5a7a5fd-c23b-44af-ac72-382194b36fb3"), ProgId("Fog.HystemExtran.Extension.Customization.LongitudinalProfile.LongitudinalProfileDispayElement")]
    public sealed class LongitudinalProfileDispayElement : LongitudinalProfileSimpleMirrorElement, IIndependentProfileGraphicElement, IConvertableToGraphics
    {
        private IProfileMirrorSource m_mirrorSource;

        public bool SynchronizeByDataset { get; set; }

        public bool SynchronizeByExtent { get; set; }

        /// <summary>
        /// A source that also provides the profile graph is drawn through it.
        /// </summary>
        public IProfileMirrorSource MirrorSource
        {
            get { return m_mirrorSource; }
            set
            {
                m_mirrorSource = value;
                ProfileProvider = value as IFOGGraphProvider;
            }
        }

        public IProfileDrawersFactory DrawersFactory { private get; set; }

        /// <summary>
        /// Draws the profile over the element's place once more, each shape becoming a graphic
        /// element of the view (grouped if the settings ask so); the element itself stays.
        /// </summary>
        public void ConvertToGraphics(IActiveView activeView, IConvertToGraphicsSettings settings)
        {
            if (ProfileProvider == null || Geometry == null)
            {
                return;
            }

            IDisplay display = activeView.ScreenDisplay;
            using (var drawer = new SimpleEsriDisplayConstructorDrawer(display, Geometry.Envelope)
                   {
                       GraphicsContainer = activeView.GraphicsContainer,
                       GraphicConstructionSettings = settings
                   })
            {
                ProfileProvider.DrawToCustomRectangle(drawer, GetTargetRectangle(display));
            }
        }

        public override void Assign(IClone src)
        {
            base.Assign(src);
            var element = src as LongitudinalProfileDispayElement;
            if (element != null)
            {
                SynchronizeByDataset = element.SynchronizeByDataset;
                SynchronizeByExtent = element.SynchronizeByExtent;
                m_mirrorSource = element.m_mirrorSource;
                DrawersFactory = element.DrawersFactory;
            }
        }
    }
}
