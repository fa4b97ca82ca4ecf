namespace FOG.Interfaces
{
    /// <summary>
    /// Описание системы координат.
    /// </summary>
   public interface ISpatialReferenceDescription
    {
        /// <summary>
        /// Код системы координат.
        /// </summary>
        int SpatialReferenceCode { get; }

        /// <summary>
        /// Коордиант. вертикальной оси.
        /// </summary>
        int VerticalSpatialReferenceCode { get; }

        /// <summary>
        /// Размер ячеек.
        /// </summary>
        int GridSize { get; }

        /// <summary>
        /// Вертикальный домен.
        /// </summary>
        IVerticalSpatialDomain VerticalDomain { get; }

        /// <summary>
        /// Горизонтальный домен.
        /// </summary>
        IHorizontalSpatialDomain HorizontalDomain { get; }
    }
}
