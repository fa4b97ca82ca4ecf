/*
 * Holds the identifiers of the manholes and pipes that make up a longitudinal section as two
 * string lists. The constructor starts both lists empty, so they are not null after construction.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Xml.Schema;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project;

using FOG.GraphControls.ConstructPrimitive;

using ESRI.ArcGIS.Display;

namespace FOG.GraphControls
{
    internal class FOGLongitudinalSectionObject : IFOGLongitudinalSectionContent
    {
        public FOGLongitudinalSectionObject()
        {
            Manholes = new List<string>();
            Pipes = new List<string>();
        }
        public IList<string> Manholes { get; set; }
        public IList<string> Pipes { get; set; }
    }
}
