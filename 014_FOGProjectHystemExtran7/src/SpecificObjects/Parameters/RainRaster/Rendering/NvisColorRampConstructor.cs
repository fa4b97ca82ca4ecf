/*
 * Creates bitmap-based color ramps from bitmaps embedded in the assembly. Each subclass passes one
 * fixed manifest resource name to CreateBitmapColorRamp, which loads the bitmap and hands it to a
 * new BitmapColorRamp. The returned ramp still has Size 0, so callers must set Size to at least 2
 * before CreateRamp.
 */
using System;
using System.Drawing;
using System.IO;
using ESRI.ArcGIS.Display;
using FOG.Project.HystemExtran7.Objects.HE7Maps.Styles;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster.Rendering
{
    internal abstract class NvisColorRampConstructor
    {
        public abstract IColorRamp CreateColorRamp();

        protected IColorRamp CreateBitmapColorRamp(string resourcePath)
        {
            BitmapColorRamp colorRamp = new BitmapColorRamp();

            // Looks the resource up in the assembly of the runtime type, so a subclass in another
            // assembly would search its own resources.
            Stream stream = GetType().Assembly.GetManifestResourceStream(resourcePath);
            if (stream == null)
            {
                // A missing resource ends here with the requested name in the message, before any
                // bitmap is created.
                throw new Exception(
                    string.Format("Can't open stream with the name '{0}'", resourcePath));
            }

            Bitmap bitmap = new Bitmap(stream);
            colorRamp.SetColors(bitmap);

            return colorRamp;
        }
    }

    internal class NvisBiColorRampConstructor : NvisColorRampConstructor
    {
        public override IColorRamp CreateColorRamp()
        {
            return CreateBitmapColorRamp(
                "FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster.Rendering.BicolorRamp.bmp");
        }
    }

    internal class NvisColorspectraRampConstructor : NvisColorRampConstructor
    {
        public override IColorRamp CreateColorRamp()
        {
            return CreateBitmapColorRamp(
                "FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster.Rendering.ColorspectraRamp.bmp");
        }
    }
}
