using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    // It's a row-buffer allowed to link to outer data.
    public interface IFogPartialRowBuffer : ICloneable
    {
        /// <summary>
        /// Unique row id that the buffer is stored under in IFogPartialRowBufferUniqueCollection.
        /// </summary>
        IFogUniqueRowId Id { get;}

        IGeometry Shape { get; set; }


        /// <summary>
        /// True when the field at index has never been set, so it is left out by ToRowBuffer.
        /// </summary>
        bool IsUndefined(int index);

        /// <summary>
        /// Field value by field index.
        /// </summary>
        object this[int index] { get; set;}

        /// <summary>
        /// Copies the defined fields into an ESRI row buffer.
        /// </summary>
        void ToRowBuffer(IRowBuffer rowBuffer);
    }
}
