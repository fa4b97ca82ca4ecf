using System;
using FOG.Interfaces;

namespace FOG.GraphControls.CoordinatePrimitive
{
    /// <summary>
    /// Defines viewport by position and size in physical and device spaces.
    /// </summary>
    internal sealed class ViewPort1D : IViewPort1D
    {
        #region Поля

        /// <summary>
        /// Определяет характер прямоугольника в управляющей им системе координат
        /// </summary>
        public TypeViewPortDirection TypeViewPort;

        /// <summary>
        /// Интервал в DeviceSpace
        /// </summary>
        private readonly Interval1D m_deviceInterval;

        /// <summary>
        /// Интервал в PhysicalSpace
        /// </summary>
        private IDomain1D m_physicalInterval;

        /// <summary>
        /// Координатная плотность
        /// </summary>
        private double m_deltaX;

        #endregion Поля

        #region Конструкторы

        /// <summary>
        /// Создание по умолчанию.
        /// </summary>
        public ViewPort1D()
        {
            // The default viewport has empty intervals, so its density is a zero divided by zero
            // until an interval is set.
            TypeViewPort = TypeViewPortDirection.Forward;

            m_physicalInterval = new Domain1D();
            m_deviceInterval = new Interval1D();

            ReCalcDelta();
        }

        /// <summary>
        /// Создание по интервалам.
        /// </summary>
        /// <param name="physicalInterval">- интервал в физических координатах.</param>
        /// <param name="deviceInterval">- интервал в координатах устройства</param>
        /// <param name="typeViewPort">- как видовой прямоугольник управляет своей системой координат</param>
        public ViewPort1D(IDomain1D physicalInterval, Interval1D deviceInterval, TypeViewPortDirection typeViewPort)
        {
            TypeViewPort = typeViewPort;
            // The given interval objects are kept by reference, so later changes to them change
            // this viewport, but the density is refreshed only through PhysicalInterval or
            // construction.
            m_physicalInterval = physicalInterval;
            m_deviceInterval = deviceInterval;

            // Density must be computed before any conversion, which all divide or multiply by it.
            ReCalcDelta();
        }

        /// <summary>
        /// Создание по интервалам.
        /// </summary>
        /// <param name="physicalInterval">- интервал в физических координатах.</param>
        /// <param name="deviceInterval">- интервал в координатах устройства</param>
        public ViewPort1D(IDomain1D physicalInterval, Interval1D deviceInterval) : this(physicalInterval, deviceInterval, TypeViewPortDirection.Forward)
        {
        }

        /// <summary>
        /// Создание по прямоугольникам.
        /// </summary>
        /// <param name="min">- Интервал в физических координатах.</param>
        /// <param name="size">- Размер в физических координатах.</param>
        /// <param name="location">- Интервал в координатах устройства.</param>
        /// <param name="width">- Размер в координатах устройства.</param>
        /// <param name="typeViewPort">- Как видовой прямоугольник управляет своей системой координат.</param>
        public ViewPort1D(double min, double size, int location, int width, TypeViewPortDirection typeViewPort)
        {
            TypeViewPort = typeViewPort;
            m_physicalInterval = new Domain1D(min, size);
            m_deviceInterval = new Interval1D(location, width);

            ReCalcDelta();
        }

        /// <summary>
        /// Создание по прямоугольникам.
        /// </summary>
        /// <param name="min">- Интервал в физических координатах.</param>
        /// <param name="size">- Размер в физических координатах.</param>
        /// <param name="location">- Интервал в координатах устройства.</param>
        /// <param name="width">- Размер в координатах устройства.</param>
        public ViewPort1D(double min, double size, int location, int width) : this(min, size, location, width, TypeViewPortDirection.Forward)
        {
        }

        #endregion Конструкторы

        #region Свойства

        /// <summary>
        /// Interval in physical space.
        /// </summary>
        public IDomain1D PhysicalInterval
        {
            get
            {
                return m_physicalInterval;
            }
            set
            {
                // Replacing the physical interval must refresh the density; the device interval is
                // read-only here, so it never needs this.
                m_physicalInterval = value;
                ReCalcDelta();
            }
        }

        #endregion Свойства

        #region Методы

        /// <summary>
        /// Recalcs coordinate density.
        /// </summary>
        private void ReCalcDelta()
        {
            // Physical units per pixel, e.g. a span of 100 over 400 pixels gives 0.25. Integer
            // size zero gives infinity, not an exception.
            m_deltaX = (m_physicalInterval.SizeX / m_deviceInterval.Size);
        }

        /// <summary>
        /// Проверяет можно ли видеть в прямоугольнике PhysicalRectangle данную точку в физической системе координат.
        /// </summary>
        /// <param name="point">Точка в Physical пространстве.</param>
        /// <remarks>При этом граница считается видимой</remarks>
        /// <returns>Результат проверки.</returns>
        public bool IsVisibleInPhysical(double point)
        {
            return (m_physicalInterval.MinX <= point && m_physicalInterval.MaxX >= point);
        }

        /// <summary>
        /// Проверяет можно ли видеть в прямоугольнике DeviceRectangle данную точку в координатах устройства.
        /// </summary>
        /// <param name="point">Точка в Device пространстве.</param>
        /// <remarks>При этом граница считается видимой</remarks>
        /// <returns>Результат проверки.</returns>
        public bool IsVisibleInDevice(int point)
        {
            // Both ends count as visible: Location through Location plus Size inclusive.
            return (m_deviceInterval.Location <= point && !(m_deviceInterval.Location + m_deviceInterval.Size < point));
        }

        /// <summary>
        /// Transforms point in physical coordinates; to device coordinates.
        /// </summary>
        /// <param name="point">Point in physical coordinates.</param>
        /// <returns>Point in device coordinates.</returns>
        public int ConvertToDevice(double point)
        {
            int result = 0;
            switch (TypeViewPort)
            {
                case TypeViewPortDirection.Forward:
                    // The cast truncates toward zero, so points left of MinX round toward the
                    // origin, not down.
                    result = (int)((point - m_physicalInterval.MinX) / m_deltaX) + m_deviceInterval.Location;
                    break;

                case TypeViewPortDirection.Reverse:
                    // Reverse mirrors within the device range, so MinX maps to the far end,
                    // Location plus Size.
                    result = m_deviceInterval.Size - (int)((point - m_physicalInterval.MinX) / m_deltaX) + m_deviceInterval.Location;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Transforms point in device coordinate; to device coordinate in physical system of coordinate.
        /// </summary>
        /// <param name="point">Интервал в координатах устройства.</param>
        /// <returns>Интервал в физических координатах.</returns>
        public double ConvertToPhysical(int point)
        {
            double result = m_physicalInterval.MinX;
            try
            {
                switch (TypeViewPort)
                {
                    case TypeViewPortDirection.Forward:
                        // Forward subtracts Location, like Reverse, so the point is taken in
                        // absolute device coordinates.
                        result = m_physicalInterval.MinX + m_deltaX * (point - m_deviceInterval.Location);
                        break;

                    case TypeViewPortDirection.Reverse:
                        result = m_physicalInterval.MaxX - m_deltaX * (point - m_deviceInterval.Location);
                        break;
                }
            }
            catch (Exception)
            {
                // Double arithmetic does not throw here, so this fallback is not normally reached.
                result = m_physicalInterval.MinX;
            }

            return result;
        }

        /// <summary>
        /// Переводит интервал в координатах устройства в интервал в физических координатах.
        /// </summary>
        /// <param name="point">Interval in devise coordinate.</param>
        /// <returns>Интервал в физических координатах.</returns>
        public double ConvertToPhysicalInterval(int point)
        {
            double result = 0;
            try
            {
                switch (TypeViewPort)
                {
                    case TypeViewPortDirection.Forward:
                        result = m_deltaX * point;
                        break;

                    case TypeViewPortDirection.Reverse:
                        // Reverse returns a negated length; callers wanting a magnitude take the
                        // absolute value.
                        result = -m_deltaX * point;
                        break;
                }
            }
            catch (Exception)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Переводит интервал в физических координатах в интервал в координатах устройства.
        /// </summary>
        /// <param name="point">Интервал в физических координатах.</param>
        /// <returns>Интервал в координатах устройства.</returns>
        public int ConvertToDeviceInterval(double point)
        {
            int result = 0;
            try
            {
                switch (TypeViewPort)
                {
                    case TypeViewPortDirection.Forward:
                        // An infinite or NaN density makes this cast produce an unspecified
                        // integer rather than an exception.
                        result = (int)(point / m_deltaX);
                        break;

                    case TypeViewPortDirection.Reverse:
                        result = -(int)(point / m_deltaX);
                        break;
                }
            }
            catch (Exception)
            {
                result = 0;
            }

            return result;
        }

        #endregion Методы
    }
}
