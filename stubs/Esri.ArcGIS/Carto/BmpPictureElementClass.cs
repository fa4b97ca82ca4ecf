// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (BmpPictureElementClass).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.Carto
{
    public class BmpPictureElementClass : ElementBase, IPictureElement
    {
        public bool SavePictureInDocument { get; set; }
        public bool MaintainAspectRatio { get; set; } = true;
        public string PicturePath { get; private set; }

        public void ImportPictureFromFile(string Path)
        {
            if (!System.IO.File.Exists(Path)) throw new System.IO.FileNotFoundException("The picture was not found.", Path);
            PicturePath = Path;
        }

        protected override ISymbol DrawingSymbol => null;
    }
}
