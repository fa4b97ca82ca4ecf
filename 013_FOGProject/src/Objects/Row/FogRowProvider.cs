using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
    /// <summary>
    /// Provides rows
    /// </summary>
    public abstract class FogRowProvider : IFogRowProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FogRowProvider"/> class 
        /// </summary>
        /// <param name="row">FogRow to use as inner storage</param>
        protected FogRowProvider(IFogRow row)
        {
            // Row must never be null, because derived providers and the collections read
            // Row.RowStatus without checking.
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            Row = row;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FogRowProvider"/> class from esri row
        /// </summary>
        /// <param name="esriRow">ESRI row to use as a source for contained fields</param>
        /// <param name="element">Element, corresponding to the fogRow group</param>
        protected FogRowProvider(IRowBuffer esriRow, IFogElement element)
        {
            if (esriRow == null)
            {
                throw new ArgumentNullException("esriRow");
            }
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            // The element builds the row so its fields match that element's table before the
            // buffer values are copied in.
            Row = element.CreateNewRow();
            Row.FromRowBuffer(esriRow);
        }

        /// <summary>
        /// Gets the fogRow, encapsulated by the provider
        /// </summary>
        public IFogRow Row { get; protected set; }
    }
}
