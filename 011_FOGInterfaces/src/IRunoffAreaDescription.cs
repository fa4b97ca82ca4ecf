using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// Описание одного отдельного района стоковой площади.
    /// </summary>
    public interface IRunoffAreaDescription
    {
        /// <summary>
        /// Объект описывающий строку данных.
        /// </summary>
        IFogRunoffAreaAssignment Assignment { get; }

        /// <summary>
        /// Имя элемента.
        /// </summary>
        string ElementName { get; set; }

        /// <summary>
        /// Геометрия для точки присоединения.
        /// </summary>
        IGeometry GeometryForConnectionPoint { get; set; }

        /// <summary>
        /// Доп.полей.
        /// </summary>
        /// <param name="rowBuffer">Строковый буфер.</param>
        /// <param name="areaElement">Элемент фога.</param>
        void GetAdditionalValuesFromRowBuffer(IRowBuffer rowBuffer, IFogElement areaElement);

        /// <summary>
        /// Идентификатор.
        /// </summary>
        string ID { get; }

        /// <summary>
        /// ObjectID.
        /// </summary>
        int OID { get; set; }

        /// <summary>
        /// Родительская область по отношению к данной.
        /// </summary>
        IRunoffAreaDescription ParentArea { get; set; }

        /// <summary>
        /// Является ли данный объект выделенным.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Объект FogRow, на основе которого было создано описание.
        /// </summary>
        IFogRow Row { get; }
    }
}
