// Stands in for the projection library DotSpatial.Projections (class ProjectionInfo).
using System.Globalization;
using System.Text.RegularExpressions;

namespace DotSpatial.Projections
{
    /// <summary>
    /// A coordinate system known by its EPSG code and/or its ESRI well-known text. The code of a
    /// well-known text is taken from its last AUTHORITY["EPSG",code] entry.
    /// </summary>
    public class ProjectionInfo
    {
        private static readonly Regex Authority = new Regex("AUTHORITY\\s*\\[\\s*\"EPSG\"\\s*,\\s*\"?(\\d+)\"?\\s*\\]", RegexOptions.IgnoreCase);

        /// <summary>The EPSG code; 0 when it is unknown.</summary>
        public int AuthorityCode { get; set; }

        /// <summary>The ESRI well-known text the system was read from; null when it came from a code.</summary>
        public string EsriString { get; private set; }

        public static ProjectionInfo FromEpsgCode(int code)
        {
            return new ProjectionInfo { AuthorityCode = code };
        }

        public static ProjectionInfo FromEsriString(string esriString)
        {
            var info = new ProjectionInfo { EsriString = esriString };
            MatchCollection matches = Authority.Matches(esriString ?? string.Empty);
            if (matches.Count > 0)
            {
                info.AuthorityCode = int.Parse(matches[matches.Count - 1].Groups[1].Value, CultureInfo.InvariantCulture);
            }
            return info;
        }

        public string ToEsriString()
        {
            return EsriString ?? string.Empty;
        }
    }
}
