// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (BmpPictureElementClass).
using System;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// A picture element: it keeps the picture imported (the file may go) and draws it over its
    /// geometry's envelope into the device context of the display (a window or an export).
    /// </summary>
    public class BmpPictureElementClass : ElementBase, IPictureElement
    {
        private Bitmap m_picture;

        public bool SavePictureInDocument { get; set; }
        public bool MaintainAspectRatio { get; set; } = true;
        public string PicturePath { get; private set; }

        public void ImportPictureFromFile(string Path)
        {
            if (!System.IO.File.Exists(Path)) throw new System.IO.FileNotFoundException("The picture was not found.", Path);
            using (Image file = Image.FromFile(Path))
            {
                m_picture?.Dispose();
                m_picture = new Bitmap(file);
            }
            PicturePath = Path;
        }

        protected override ISymbol DrawingSymbol => null;

        public override void Draw(IDisplay Display, ITrackCancel TrackCancel)
        {
            if (Geometry == null || Geometry.IsEmpty || m_picture == null) return;
            IEnvelope envelope = Geometry.Envelope;
            int left, top, right, bottom;
            Display.DisplayTransformation.FromMapPoint(envelope.UpperLeft, out left, out top);
            Display.DisplayTransformation.FromMapPoint(envelope.LowerRight, out right, out bottom);
            using (Graphics device = Graphics.FromHdc(new IntPtr(Display.hDC)))
            {
                device.DrawImage(m_picture, Rectangle.FromLTRB(left, top, right, bottom));
            }
        }
    }
}
