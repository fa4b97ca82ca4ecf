// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (SpatialReferenceBase).
using System;

namespace ESRI.ArcGIS.Geometry
{
    /// <summary>
    /// A coordinate system known by its factory code and name, with the domain, tolerance and
    /// resolution the host keeps for it.
    /// </summary>
    public abstract class SpatialReferenceBase : ISpatialReference3, ISpatialReferenceTolerance, ISpatialReferenceResolution, ESRI.ArcGIS.esriSystem.IClone
    {
        internal const double DefaultXYTolerance = 0.001;
        internal const double DefaultXYResolution = 0.0001;

        private double m_xMin = -450359962737.05, m_xMax = 450359962737.05, m_yMin = -450359962737.05, m_yMax = 450359962737.05;
        private double m_zMin = -100000, m_zMax = 900719825474.099;
        private double m_mMin = -100000, m_mMax = 900719825474.099;
        private double m_resolution = DefaultXYResolution;

        protected SpatialReferenceBase(int factoryCode, string name)
        {
            FactoryCode = factoryCode;
            Name = name;
        }

        public string Name { get; protected set; }
        public string Alias => string.Empty;
        public string Abbreviation => string.Empty;
        public string Remarks => string.Empty;
        public int FactoryCode { get; protected set; }
        public object VerticalCoordinateSystem { get; set; }

        public bool HasXYPrecision() => true;
        public bool HasZPrecision() => true;
        public bool HasMPrecision() => true;

        public void GetDomain(out double XMin, out double XMax, out double YMin, out double YMax)
        {
            XMin = m_xMin;
            XMax = m_xMax;
            YMin = m_yMin;
            YMax = m_yMax;
        }

        public void SetDomain(double XMin, double XMax, double YMin, double YMax)
        {
            m_xMin = XMin;
            m_xMax = XMax;
            m_yMin = YMin;
            m_yMax = YMax;
        }

        public void GetZDomain(out double outZMin, out double outZMax)
        {
            outZMin = m_zMin;
            outZMax = m_zMax;
        }

        public void SetZDomain(double inZMin, double inZMax)
        {
            m_zMin = inZMin;
            m_zMax = inZMax;
        }

        public void GetMDomain(out double outMMin, out double outMMax)
        {
            outMMin = m_mMin;
            outMMax = m_mMax;
        }

        public void SetMDomain(double inMMin, double inMMax)
        {
            m_mMin = inMMin;
            m_mMax = inMMax;
        }

        public void Changed()
        {
        }

        public double XYTolerance { get; set; } = DefaultXYTolerance;
        public double ZTolerance { get; set; } = DefaultXYTolerance;
        public double MTolerance { get; set; } = DefaultXYTolerance;

        public void SetDefaultXYTolerance()
        {
            XYTolerance = DefaultXYTolerance;
        }

        public double get_XYResolution(bool bStandardUnits) => m_resolution;

        public void set_XYResolution(bool bStandardUnits, double XYResolution)
        {
            m_resolution = XYResolution;
        }

        public void SetDefaultXYResolution()
        {
            m_resolution = DefaultXYResolution;
        }

        public void ConstructFromHorizon()
        {
        }

        internal static double ResolutionOf(ISpatialReference spatialReference)
        {
            return spatialReference is ISpatialReferenceResolution r ? r.get_XYResolution(true) : 0;
        }

        public ESRI.ArcGIS.esriSystem.IClone Clone()
        {
            return (ESRI.ArcGIS.esriSystem.IClone)MemberwiseClone();
        }

        public void Assign(ESRI.ArcGIS.esriSystem.IClone src)
        {
            var other = (SpatialReferenceBase)src;
            FactoryCode = other.FactoryCode;
            Name = other.Name;
            other.GetDomain(out m_xMin, out m_xMax, out m_yMin, out m_yMax);
            XYTolerance = other.XYTolerance;
            m_resolution = other.m_resolution;
        }

        public bool IsEqual(ESRI.ArcGIS.esriSystem.IClone other)
        {
            return other is SpatialReferenceBase sr && sr.GetType() == GetType() && sr.FactoryCode == FactoryCode && sr.Name == Name;
        }

        public bool IsIdentical(ESRI.ArcGIS.esriSystem.IClone other)
        {
            return ReferenceEquals(this, other);
        }

        /// <summary>The text a .prj file holds for this coordinate system.</summary>
        internal abstract string ToWkt();
    }
}
