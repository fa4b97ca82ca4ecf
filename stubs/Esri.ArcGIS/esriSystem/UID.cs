// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (UID).
namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>A class identifier: a GUID in braces or a ProgID.</summary>
    public class UID : IUID
    {
        public object Value { get; set; }

        public int SubType { get; set; }

        public void Generate()
        {
            Value = "{" + System.Guid.NewGuid().ToString().ToUpperInvariant() + "}";
        }

        public bool Compare(IUID otherID)
        {
            return otherID != null && string.Equals(System.Convert.ToString(Value), System.Convert.ToString(otherID.Value), System.StringComparison.OrdinalIgnoreCase)
                && SubType == otherID.SubType;
        }

        public override string ToString()
        {
            return System.Convert.ToString(Value);
        }
    }
}
