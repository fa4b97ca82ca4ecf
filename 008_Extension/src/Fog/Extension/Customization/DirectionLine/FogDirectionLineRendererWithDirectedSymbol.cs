/*
 * Directed-line renderer that stores its directed symbol after the base renderer's settings, both
 * in the stream and on reading. Load and Save swallow any error in that extra step, so a stream
 * without a symbol still loads.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Interfaces;

namespace Fog.Extension.Customization.DirectionLine
{
    public abstract class FogDirectionLineRendererWithDirectedSymbol : FogDirectionLineRenderer
    { 
        /// <summary>
        /// Uses the concrete subclass's GUID in braced B format as its persisted class id.
        /// </summary>
        public override UID ID
        {
            get
            {
                var uid = new UIDClass();
                uid.Value = GetType().GUID.ToString("B");
                return uid;
            }
        }

        /// <summary>
        /// The base settings must be read first, because the symbol follows them in the stream.
        /// </summary>
        public override void Load(IVariantStream stream)
        {
            base.Load(stream); // every setting;
            
            try
            {
                // A stored object of another type becomes null, and a read that throws keeps the
                // current symbol.
                DirectedSymbol = stream.Read() as IFogDirectedLineSymbol;
            }
            catch (Exception)
            {
            }
        }

        public override void Save(IVariantStream stream)
        {
            base.Save(stream); // every setting;
            
            try
            {
                // Written after every base setting, which is where Load expects it; a write
                // failure is swallowed.
                stream.Write(DirectedSymbol);

            }
            catch (Exception)
            {
            }
        }
    }

}
