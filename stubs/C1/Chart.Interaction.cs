// Stands in for the ComponentOne chart library (namespace C1.Chart.Interaction).
namespace C1.Chart.Interaction
{
    /// <summary>Which axes a zoom or scroll acts on.</summary>
    public enum GestureMode { None, X, Y, XY }
}
