/*
 * Ties the inherited direction line renderer page to this extension's renderer. RendererClassID
 * reports the COM class ID of FogDirectionLineRendererWithDirectedSymbol, and CreateRenderer
 * returns a new instance of that class. The Guid and ProgId attributes give the page its own COM
 * identity.
 */
using System.Runtime.InteropServices;

using ESRI.ArcGIS.esriSystem;

using FOG.Interfaces;

namespace Fog.HystemExtran.Extension.Customization.DirectionLine
{
    /// <summary>
    /// Layer properties page of this extension's direction line renderer; the host lists it among
    /// the renderer pages.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("7f2f3f0d-50ba-4443-8ed3-279b519873d8"), ProgId("Fog.HystemExtran.Extension.Customization.DirectionLine.FogDirectionLineRendererPropertyPage")]
    public sealed class FogDirectionLineRendererPropertyPage : Fog.Extension.Customization.DirectionLine.FogDirectionLineRendererPropertyPage
    {
        public override UID RendererClassID
        {
            get
            {
                var uid = new UIDClass();
                // The "B" format writes the GUID in braces, as the text value of a UID.
                uid.Value = typeof(FogDirectionLineRendererWithDirectedSymbol).GUID.ToString("B");
                return uid;
            }
        }

        protected override IFOGDirectionLineRenderer CreateRenderer()
        {
            // A new renderer on each call; nothing is cached.
            return new FogDirectionLineRendererWithDirectedSymbol();
        }
    }
}
