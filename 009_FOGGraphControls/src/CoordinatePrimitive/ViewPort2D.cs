#region Using directives

using System.Drawing;
using FOG.Common;
using FOG.GraphControls.AxisArea;
using FOG.Interfaces;

#endregion

namespace FOG.GraphControls.CoordinatePrimitive
{
	/// <summary>
	/// 2D-Viewport - отображает прямоугольную область реального(физического) мира в 
	/// прямоугольник устройства вывода. 
	/// </summary>
	public sealed class ViewPort2D : IViewPort2D, IViewPortDeviceConverter
	{
		#region Fields

		private static readonly Rectangle DEFAULT_DEVICE_PORT = new Rectangle(0, 0, 100, 100);
		private static readonly IDomain2D DEFAULT_PHYSICAL_PORT = new Domain2D(0, 0, 100, 100);

	    private const int DEFAULT_AMOUNT_OF_MARKS_ON_AXIS = 10;

	    /// <summary>
	    /// Both limits apply only while IsRestrictionUsed is true, and the constructor sets it to
	    /// true.
	    /// </summary>
	    private const double MAX_SIDE_PHYSICAL_PORT = 1e012;
        private const double MIN_SIDE_PHYSICAL_PORT = 0.001;

	    private Rectangle m_devicePort = Rectangle.Empty;
	    private IDomain2D m_physicalPort;

		/// <summary>
		/// Приращение по оси X, вычисленное 
		/// как отношение длины <see cref="m_physicalPort"/> к Size устройства вывода.
		/// </summary>
		private double m_deltaX;

		/// <summary>
		/// Приращение по оси Y, вычисленное 
		/// как отношение длины <see cref="m_physicalPort"/> к Size устройства вывода.
		/// </summary>
		private double m_deltaY;

		private readonly ISignedAxisMarkArray m_signedAxisMarkX = new SignedAxisMarkArray();
		private readonly IAxisMarkArray m_axisMarkX = new AxisMarkArray();

		private readonly ISignedAxisMarkArray m_signedAxisMarkY = new SignedAxisMarkArray();
		private IAxisMarkArray m_axisMarkY = new AxisMarkArray();

		private readonly LabelStrategy m_labelStrategy = new LabelStrategy();

		private int m_recommendedXMarksAmount = DEFAULT_AMOUNT_OF_MARKS_ON_AXIS;
		private int m_recommendedYMarksAmount = DEFAULT_AMOUNT_OF_MARKS_ON_AXIS;
		#endregion

		#region Constructors

		public ViewPort2D()
			: this(DefaultPhysicalPort, DEFAULT_DEVICE_PORT)
		{}
		
		public ViewPort2D(IDomain2D physicalPort, Rectangle devicePort)
		{
			m_physicalPort = physicalPort;
			// The physical port is stored here without the size restriction; the deltas are
			// calculated at once, so conversions work before DevicePort or PhysicalPort is assigned.
			m_devicePort = NormRect(devicePort);
			RecalculatePhysicalToDeviceRatio();
			IsRestrictionUsed = true;
		}

		#endregion

		#region Properties

		public static Rectangle DefaultDevicePort
		{
			get { return DEFAULT_DEVICE_PORT; }
		}

		/// <summary>
		/// A copy of the default port each time, as its takers zoom and widen it in place.
		/// </summary>
		public static IDomain2D DefaultPhysicalPort
		{
			get { return new Domain2D(DEFAULT_PHYSICAL_PORT); }
		}

	    /// <summary>
	    /// Flips negative widths and heights so the result always has a non-negative size. For
	    /// example, (10, 0, -4, 5) becomes (6, 0, 4, 5).
	    /// </summary>
	    public static Rectangle NormRect(Rectangle rect)
		{
			Rectangle res = new Rectangle();
			if (rect.Width < 0)
			{
				res.X = rect.X + rect.Width;
				res.Width = -rect.Width;
			}
			else
			{
				res.X = rect.X;
				res.Width = rect.Width;
			}

			if (rect.Height < 0)
			{
				res.Y = rect.Y + rect.Height;
				res.Height = -rect.Height;
			}
			else
			{
				res.Y = rect.Y;
				res.Height = rect.Height;
			}

			return res;
		}

		/// <summary>
		/// Показывает и хранит информацию о значениях оси X - является ли ось Time осью или нет
		/// </summary>
        public bool IsTimeAxisX { get; set; }

		/// <summary>
		/// Показывает и хранит информацию о значениях оси Y - является ли ось Time осью или нет
		/// </summary>
		public bool IsTimeAxisY { get; set; }
	
		#endregion

		#region Implementation of IViewPort2D

		/// <summary>
		/// Область устройства вывода (canvas для рисования компьютерной графики).
		/// </summary>
		public Rectangle DevicePort
		{
			get
			{
				if (m_devicePort.IsEmpty)
				{
					m_devicePort = DefaultDevicePort;
				}
				return m_devicePort;
			}
			set
			{
				// The rectangle is normalised before the empty check, so a negative size is never
				// replaced by the default.
				m_devicePort = NormRect(value);
				if (m_devicePort.IsEmpty)
				{
					m_devicePort = DefaultDevicePort;
				}
				// The deltas have to be recalculated here, because every conversion divides or
				// multiplies by them.
				RecalculatePhysicalToDeviceRatio();
			}
		}

		/// <summary>
		/// Физическая прямоугольная область, отображаемая в <see cref="DevicePort"/>.
		/// </summary>
		public IDomain2D PhysicalPort
		{
			get { return m_physicalPort; }
			set
			{
				// While the stored port is null, assignments are ignored completely. The constructors
				// replace a null port by the default one, so that does not happen.
				if (m_physicalPort != null)
				{
					// A null or empty value keeps the current port, but the deltas are still
					// recalculated.
					if (value != null && !value.IsEmpty)
					{
						// The value is clamped before it is stored. Within the size limits, a new
						// Domain2D is stored rather than the passed instance. Over-limit sizes are
						// also written back into the caller's domain.
						m_physicalPort = GetRestriction(value);
					}
					RecalculatePhysicalToDeviceRatio();					
				}
			}
		}

		/// <summary>
		/// Аттрибуты подписей по OX. Как подписи, фиксированные
		/// в поле Point, так и Пустые, сгенерированные Label Strategy
		/// </summary>
		public ISignedAxisMarkArray SignedAxisMarkX
		{
			get { return m_signedAxisMarkX; }
		}

		public IAxisMarkArray AxisMarkX
		{
			get { return m_axisMarkX; }
		}

		/// <summary>
		/// Класс, также использующийся для отображения временной шкалы во ViewPortList, 
		/// но здесь он дейсвует аналогично, в момент вызова GenerateMarks
		/// </summary>
		public IFogTimeInfoConverter TimeInfoConverter { get; set; }

        public void GenerateMarks(ISimpleDrawer simpleDrawer, Font fontX, Font fontY, string textX, string textY)
		{
			try
			{
                // The X and Y marks are generated separately. Each call returns the recommended
                // mark count, and that count is fed into the next generation.
                if (IsTimeAxisX)
                {
                    m_recommendedXMarksAmount = m_labelStrategy.GenerateTimeMark(simpleDrawer, fontX,
                                                                                ViewPortX, m_signedAxisMarkX,
                                                                                m_axisMarkX, m_recommendedXMarksAmount,
                                                                                false, TimeInfoConverter, textX);
                }
                else
                {
                    m_recommendedXMarksAmount = m_labelStrategy.GenerateMarks(simpleDrawer, fontX, ViewPortX,
                                                                            m_signedAxisMarkX, m_axisMarkX,
                                                                            m_recommendedXMarksAmount, false, textX);
                }

			    if (IsTimeAxisY)
                {
                    m_recommendedYMarksAmount = m_labelStrategy.GenerateTimeMark(simpleDrawer, fontY,
                                                                                 ViewPortY, m_signedAxisMarkY,
                                                                                 m_axisMarkY, m_recommendedYMarksAmount,
                                                                                 true, TimeInfoConverter, textY);
                }
                else
                {
                    m_recommendedYMarksAmount = m_labelStrategy.GenerateMarks(simpleDrawer, fontY, ViewPortY,
                                                                            m_signedAxisMarkY, m_axisMarkY,
                                                                            m_recommendedYMarksAmount, true, textY);
                }
			}
			catch
			{ }
		}

		/// <summary>
		/// Генерирует элементарное одномерное ViewPort1D для оси X
		/// </summary>
		public IViewPort1D ViewPortX
		{
			get
			{
                try
                {
                    return new ViewPort1D(PhysicalPort.MinX, PhysicalPort.SizeX, DevicePort.X, DevicePort.Width);
                }
                catch
                {
                    return new ViewPort1D(0, 100, 0, 100);
                }
			}
		}

		/// <summary>
		/// Генерирует элементарное одномерное ViewPort1D для оси Y
		/// </summary>
		public IViewPort1D ViewPortY
		{
			get
			{
                try
                {
                    // The Y axis is reversed because device Y grows downward while physical Y
                    // grows upward.
                    return new ViewPort1D(PhysicalPort.MinY, PhysicalPort.SizeY, DevicePort.Y, DevicePort.Height, TypeViewPortDirection.Reverse);
                }
                catch
                {
                    return new ViewPort1D(0, 100, 0, 100, TypeViewPortDirection.Reverse);
                }

			}
		}

		/// <summary>
		/// Расширяет область видимости так, чтобы она включала точку <param name="point2D"></param>.
		/// </summary>
		public void AddToVisiblePort(IPoint2D point2D)
		{
			if (point2D != null)
			{
				// The physical port is widened in place, so the deltas are recalculated for it.
				m_physicalPort.UnionWith(point2D);
				RecalculatePhysicalToDeviceRatio();
			}
		}

		/// <summary>
		/// Метод расширяет область видимости до объединения её со вход. парам. <param name="domain2D"></param>.
		/// </summary>
		public void AddToVisiblePort(IDomain2D domain2D)
		{
			if (domain2D != null)
			{
				m_physicalPort.UnionWith(domain2D);
				RecalculatePhysicalToDeviceRatio();
			}
		}

		/// <summary>
		/// Проверяет, попадает ли точка <param name="point"></param>
		/// в <see cref="PhysicalPort"/>.
		/// </summary>
		public bool IsVisibleInPhysical(IPoint2D point)
		{
			return PhysicalPort.Contains(point);
		}

		/// <summary>
		/// Проверяет, попадает ли точка <param name="point"></param>
		/// в <see cref="DevicePort"/>.
		/// </summary>
		public bool IsVisibleInDevice(Point point)
		{
			return DevicePort.Contains(point);
		}
		
		/// <summary>
		/// Преобразует физическую точку <param name="point"/> в
		/// экранные координаты устройства вывода.
		/// </summary>
		public Point ConvertToDevice(IPoint2D point)
		{
			if (point == null)
			{
				return Point.Empty;
			}
			return new Point(ConvertToDeviceX(point.X), ConvertToDeviceY(point.Y));
		}

		/// <summary>
		/// Преобразует физическую точку <param name="x"/> ;<param name="y"/> в
		/// экранные координаты устройства вывода.
		/// </summary>
		public Point ConvertToDevice(double x, double y)
		{
			return new Point(ConvertToDeviceX(x), ConvertToDeviceY(y));
		}

		/// <summary>
		/// Преобразует физический прямоугольный регион <param name="domain"></param> в
		/// экранные координаты устройства вывода.
		/// </summary>
		public Rectangle ConvertToDevice(IDomain2D domain)
		{
			Rectangle res = Rectangle.Empty;
			if (domain != null)
			{
				res = new Rectangle(
					ConvertToDeviceX(domain.MinX),
					ConvertToDeviceY(domain.MinY),
					ConvertToDeviceIntervalX(domain.SizeX),
					ConvertToDeviceIntervalY(domain.SizeY)
					);
			}
			// The Y interval comes out negative, so normalisation turns it into a positive height.
			return NormRect(res);
		}

		/// <summary>
		/// Преобразует физическую координату X точки <param name="pointX"/> в
		/// координату X экранной точки устройства вывода.
		/// </summary>
		public int ConvertToDeviceX(double pointX)
		{
            try
            {
                // When m_deltaX is zero, the double division gives infinity or NaN, and the cast
                // does not throw. The catch therefore does not cover that case.
                return (int)((pointX - PhysicalPort.MinX) / m_deltaX + DevicePort.Left);
            }
            catch
            {
                return 0;
            }
		}

		/// <summary>
		/// Преобразует физическую координату Y точки <param name="pointY"/> в
		/// координату Y экранной точки устройства вывода.
		/// </summary>
		public int ConvertToDeviceY(double pointY)
		{
            try
            {
                // The result is inverted so that the physical MinY maps to the bottom edge. For
                // example, with Height 100, Top 0, MinY 0 and deltaY 1, y=30 gives 70.
                return DevicePort.Height - (int)((pointY - PhysicalPort.MinY) / m_deltaY) + DevicePort.Top;
            }
            catch
            {
                return 0;
            }
		}

		/// <summary>
		/// Преобразует физический интервал <param name="pointX"/> в
		/// экранные координаты устройства вывода.
		/// </summary>
		public int ConvertToDeviceIntervalX(double pointX)
		{
            try
            {
                return (int)(pointX / m_deltaX);
            }
            catch
            {
                return 0;
            }
		}

		/// <summary>
		/// Преобразует физический интервал <param name="pointY"/> в
		/// экранные координаты устройства вывода.
		/// </summary>
		public int ConvertToDeviceIntervalY(double pointY)
		{
            try
            {
                // The sign is negative because physical Y grows upward while device Y grows
                // downward.
                return -(int)(pointY / m_deltaY);
            }
            catch
            {
                return 0;
            }
		}

		/// <summary>
		/// Преобразует экранную прямоугольную область <param name="rect"/> <see cref="IDomain2D"/>
		/// координат устройства вывода в соответствующую её физическую область. 
		/// </summary>
		public IDomain2D ConvertToPhysical(Rectangle rect)
		{
			return new Domain2D(
				ConvertToPhysicalX(rect.X),
				ConvertToPhysicalY(rect.Y),
				ConvertToPhysicalIntervalX(rect.Width),
				ConvertToPhysicalIntervalY(rect.Height)
				);
		}

		/// <summary>
		/// Преобразует экранную точку <param name="point"/> <see cref="Size"/>
		/// координат устройства вывода в соответствующую её физическую точку. 
		/// </summary>
		public IPoint2D ConvertToPhysical(Point point)
		{
			return new Point2D(ConvertToPhysicalX(point.X), ConvertToPhysicalY(point.Y));
		}

		/// <summary>
		/// Преобразует экранную координату <param name="pointX"/> устройства вывода в соответствующую
		/// ей физическую координату. 
		/// В случае, если нельзя преобразовать экранную координату в физическую,
		/// метод возвращает PhysicalPort.MinX
		/// </summary>
		public double ConvertToPhysicalX(int pointX)
		{
            try
            {
                return PhysicalPort.MinX + m_deltaX * (pointX - DevicePort.Left);
            }
            catch
            {
                return PhysicalPort.MinX;
            }

		}

		/// <summary>
		/// Преобразует экранную координату <param name="pointY"/> устройства вывода в соответствующую
		/// ей физическую координату. 
		/// В случае, если нельзя преобразовать экранную координату в физическую,
		/// метод возвращает PhysicalPort.MinY
		/// </summary>
		public double ConvertToPhysicalY(int pointY)
		{
		    try
		    {
		        return PhysicalPort.MinY + m_deltaY*(DevicePort.Bottom - pointY);
		    }
            catch
            {
                return PhysicalPort.MinY;
            }
		}

		/// <summary>
		/// Преобразует экранный интервал <param name="pointX"/> устройства вывода 
		/// в соответствующий ему физическую интервал. 
		/// </summary>
		public double ConvertToPhysicalIntervalX(int pointX)
		{
			return m_deltaX*pointX;
		}
		
		/// <summary>
		/// Преобразует экранный интервал <param name="pointY"/> устройства вывода 
		/// в соответствующий ему физическую интервал. 
		/// </summary>
		public double ConvertToPhysicalIntervalY(int pointY)
		{
			// The sign is negated to match ConvertToDeviceIntervalY, so a positive pixel height
			// becomes a negative physical height.
			return -m_deltaY*pointY;
		}

		/// <summary>
		/// Метод, вызывающий domain2D.Zoom
		/// </summary>
		public bool Zoom(double alpha)
		{
			// The port is zoomed in place, so the deltas are recalculated for the new size.
			bool result = PhysicalPort.Zoom(alpha);
			RecalculatePhysicalToDeviceRatio();
			return result;
		}

		public bool ZoomX(double alpha)
		{
			bool result = PhysicalPort.ZoomX(alpha);
			RecalculatePhysicalToDeviceRatio();
			return result;
		}

		public bool ZoomY(double alpha)
		{
			bool result = PhysicalPort.ZoomY(alpha);
			RecalculatePhysicalToDeviceRatio();
			return result;
		}

		/// <summary>
		/// Метод, вызывающий domain2D.ZoomIn
		/// </summary>
		public bool ZoomIn(IDomain2D domain2D)
		{
			if (domain2D == null)
			{
				return false;
			}
			bool result = PhysicalPort.ZoomIn(domain2D);
			RecalculatePhysicalToDeviceRatio();
			return result;
		}

		/// <summary>
		/// Метод, вызывающий domain2D.ZoomOut
		/// </summary>
		public bool ZoomOut(IDomain2D domain2D)
		{
			if (domain2D == null)
			{
				return false;
			}
			bool result = PhysicalPort.ZoomOut(domain2D);
			RecalculatePhysicalToDeviceRatio();
			return result;
		}

		/// <summary>
		/// Метод, вызывающий domain2D.ZoomToSize
		/// </summary>
		public bool ZoomToSize(ISize2D size)
		{
			if (size == null)
			{
				return false;
			}
			bool result = PhysicalPort.ZoomToSize(size);
			RecalculatePhysicalToDeviceRatio();
			return result;
		}

		/// <summary>
		/// Метод, вызывающий domain2D.Translate
		/// </summary>
		public bool Scale(IPoint2D from, IPoint2D to)
		{
			if (from == null || to == null)
			{
				return false;
			}
			return PhysicalPort.Translate(from, to);
		}

		/// <summary>
		/// ToString для текущего ViewPort2D
		/// </summary>
		public override string ToString()
		{
			return string.Format("Device port: {0}, Physical port: {1}", DevicePort, PhysicalPort);
		}

		public ISignedAxisMarkArray SignedAxisMarkY
		{
			get { return m_signedAxisMarkY; }
		}

		public IAxisMarkArray AxisMarkY
		{
			get { return m_axisMarkY; }
			set { m_axisMarkY = value; }
		}
		#endregion

		#region Private and provate protected members

		private bool IsRestrictionUsed { get; set; }

		private IDomain2D GetRestriction(IDomain2D domain)
		{
			if (IsRestrictionUsed)
			{
				if (domain.SizeX > MAX_SIDE_PHYSICAL_PORT)
				{
					// This clamp changes the caller's domain itself, not a copy.
					domain.SizeX = MAX_SIDE_PHYSICAL_PORT;
				}

				if (domain.SizeY > MAX_SIDE_PHYSICAL_PORT)
				{
					domain.SizeY = MAX_SIDE_PHYSICAL_PORT;
				}

                IDomain2D newDomain = new Domain2D(domain.MinX, domain.MinY, domain.SizeX, domain.SizeY);

                if (newDomain.SizeX < MIN_SIDE_PHYSICAL_PORT)
                {
                    // Sizes below the minimum are pushed slightly above it, to 0.002 rather than
                    // exactly 0.001.
                    newDomain.SizeX = MIN_SIDE_PHYSICAL_PORT + 0.001;
                }
                
                if (newDomain.SizeY < MIN_SIDE_PHYSICAL_PORT)
                {
                    newDomain.SizeY = MIN_SIDE_PHYSICAL_PORT + 0.001;
                }

			    return newDomain;
			}
			return domain;
		}

		private void RecalculatePhysicalToDeviceRatio()
		{
            // A null port is replaced by a copy of the default port.
            if (m_physicalPort == null)
            {
                m_physicalPort = DefaultPhysicalPort;
            }

            if (m_devicePort.IsEmpty || m_devicePort.Width == 0 || m_devicePort.Height == 0)
            {
                m_devicePort = DefaultDevicePort;
            }

            // The division is guarded because zero-width or zero-height ports fall back to a ratio
            // of 1.
            m_deltaX = (DevicePort.Width != 0) ? PhysicalPort.SizeX / DevicePort.Width : 1;
            
            m_deltaY = (DevicePort.Height != 0) ? PhysicalPort.SizeY / DevicePort.Height : 1;
		}

		#endregion
	}
}
