/*
 * Result name for HE7 that adds an IsLoaded flag, read from and written to the IsLoaded field of
 * its underlying row.
 */
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Results;

namespace FOG.Project.HystemExtran7.Results
{
    class He7ResultName : FogResultName, IHe7ResultName
    {
        public He7ResultName(IFogRow row)
            : base(row)
        {
        }
        public  He7ResultName(IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
        {
        }

        public bool IsLoaded
        {
            // A null field value reads as false.
            get { return Row.GetNullableRowValue<bool>("IsLoaded").GetValueOrDefault(); }
            set { SetRowValue("IsLoaded", value, () => IsLoaded); }
        }
    }
}
