/*
 * Opens search cursors over the rows of one required element. With UseSelection false the filter
 * runs against the element's table; otherwise it runs against the element's feature layer with the
 * Selected cursor option. The constructor rejects a null element.
 */
using System;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;

namespace FOG.Project.Objects
{
    public class FogElementRows
    {
        public FogElementRows(IFogElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            this.Element = element;
        }

        public bool UseSelection { get; set; }

        public IFogElement Element { get; private set; }

        public FOGCursor Search(IQueryFilter filter)
        {
            if (UseSelection == false)
            {
                return FOGCursor.MakeSearchCursor(Element.ESRITable, filter, true);
            }
            else
            {
                return FOGCursor.MakeSearchCursor(Element.ESRIFeatureLayer, filter, true, CursorOptions.Selected);
            }
        }
    }
}
