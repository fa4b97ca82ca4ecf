/*
 * Draws a layout element from a graph provider when one is set, then always runs the base
 * element's drawing. The provider is copied by reference in both Assign and Clone, so copied
 * elements share one provider. Assigning a provider subscribes this element to its GraphChanged
 * event.
 */
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using FOG.GraphControls.Controls.Layout;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.Extension.Customization.LongitudinalProfile
{
    public abstract class LongitudinalProfileSimpleMirrorElement : BaseLongitudinalProfileBitmapElement, ISimpleMirrorProfileGraphicElement
    {
        private IFOGGraphProvider m_graphProvider;

        public override void Draw(IDisplay display, ITrackCancel trackCancel)
        {
            // The picture drawing happens only when a provider is set; the base drawing runs in
            // either case.
            if (m_graphProvider != null)
            {
                System.Drawing.Rectangle targetRectangle = GetTargetRectangle(display);
                DrawViaPictureElement(display, targetRectangle, trackCancel);
            }
            base.Draw(display, trackCancel);
        }
        protected override void DrawToCustomRectangle(Graphics graphics, Rectangle fontScaledTargetDeviceRectangle, bool scaleSymbols)
        {
            // Forwards the drawing to the provider.
            m_graphProvider.DrawToCustomRectangle(graphics, fontScaledTargetDeviceRectangle, scaleSymbols);
        }

        public override void Assign(IClone src)
        {
            base.Assign(src);
            // The provider is only copied from another element of this same type; other sources
            // leave it unchanged.
            if (src is LongitudinalProfileSimpleMirrorElement)
            {
                ProfileProvider = ((LongitudinalProfileSimpleMirrorElement)src).ProfileProvider;
            }
        }
        public override IClone Clone()
        {
            LongitudinalProfileSimpleMirrorElement result = base.Clone() as LongitudinalProfileSimpleMirrorElement;
            if (result == null)
            {
                return null;
            }
            // The clone shares the same provider object and, through the setter, subscribes to its
            // change event.
            result.ProfileProvider = ProfileProvider;
            return result;
        }
        public IFOGGraphProvider ProfileProvider
        {
            get { return m_graphProvider; }
            set
            {
                m_graphProvider = value;
                if (m_graphProvider != null)
                {
                    // The handler is subscribed each time a non-null provider is assigned.
                    m_graphProvider.GraphChanged += OnProfilePictureChanged;
                }
            }
        }

        private void OnProfilePictureChanged()
        {
        }
    }
}
