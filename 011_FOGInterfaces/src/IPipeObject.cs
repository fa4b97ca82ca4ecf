/*
 * Declares a pipe in the profile as a construct object with string and integer ids. It carries
 * geometry, length, height, roughness and slope, plus optional levels, measured flags and angles
 * at both ends. Each editable level has a Changed twin, and the top and bottom levels and their
 * deltas exist in both plain and changed form. Two Set overloads load the values in one call, and
 * GetTopPointAtDistance and GetBottomPointAtDistance each return a double for a distance along the
 * pipe.
 */
namespace FOG.Interfaces
{
    /// <summary>
    /// This component encapsulates pipe objects of the fog structure. Changes via the wrapped properties to
    /// the object won't affect the original object values until the <code>AcceptChanges()</code> member is
    /// called
    /// </summary>
    public interface IPipeObject : IConstructObject, INetworkIdentifiable, IFogNetworkPathPipe, INetworkIdentifiableEx
    {
        double Length { get; set; }
        double FixUpX { get; set; }
        ESRI.ArcGIS.Geometry.IGeometry AssociatedGeometry { get; set; }
        double Height { get; set; }
        double Roughness { get; set; }
        /// <summary>
        /// From and to levels are nullable, so a pipe end may lack a level; FromLevelTop and its
        /// siblings are plain doubles.
        /// </summary>
        System.Nullable<double> FromLevel { get; set; }
        double FromGeometryAngle { get; set; }
        bool FromLevelMeasured { get; set; }
        double ToGeometryAngle { get; set; }
        System.Nullable<double> ToLevel { get; set; }
        bool ToLevelMeasured { get; set; }
        /// <summary>
        /// Slope is nullable as well, unlike Length and Height.
        /// </summary>
        System.Nullable<double> Slope { get; set; }
        string Type { get; set; }
        bool IsStructure { get; set; }
        PipeLevelLocationType AssignmentType { get; set; }

        bool IsReverseOrientation { get; }
        /// <summary>
        /// Settable here, whereas IsChanged on IManholeObject is read-only.
        /// </summary>
        bool IsChanged { get; set; }
        double HeightChanged { get; set; }
        System.Nullable<double> FromLevelChanged { get; set; }
        bool FromLevelMeasuredChanged { get; set; }
        System.Nullable<double> ToLevelChanged { get; set; }
        bool ToLevelMeasuredChanged { get; set; }
        /// <summary>
        /// Read-only, unlike the settable FixUpX above.
        /// </summary>
        double FixUpNextX { get; }

        double DeltaTop { get; }
        double DeltaBottom { get; }
        double FromLevelTop { get; set; }
        double FromLevelBottom { get; set; }
        double ToLevelTop { get; set; }
        double ToLevelBottom { get; set; }
        double DeltaTopChanged { get; }
        double DeltaBottomChanged { get; }
        double FromLevelTopChanged { get; set; }
        double FromLevelBottomChanged { get; set; }
        double ToLevelTopChanged { get; set; }
        double ToLevelBottomChanged { get; set; }

        /// <summary>
        /// Each end has its own Rallback call, matching the separate from and to levels.
        /// </summary>
        void RallbackToLevel();
        void RallbackFromLevel();

        bool AcceptChanges();
        bool DeclineChanges();

        /// <summary>
        /// The long overload takes the object id and both manhole ids before the sizes; its
        /// to-level flag is named toLevelStatus.
        /// </summary>
        void Set(int oid, string id, string fromManholeID, string toManholeID, double length, double height, 
            double roughness, System.Nullable<double> fromLevel, System.Nullable<double> toLevel,  bool fromLevelMeasured,  
            bool toLevelStatus, double fromAngle, double toAngle);

        /// <summary>
        /// The short overload omits the object id and the manhole ids.
        /// </summary>
        void Set(string id, double length, double height, double roughness, System.Nullable<double> fromLevel, 
            System.Nullable<double> toLevel, bool fromLevelMeasured, bool toLevelMeasured, double fromAngle, double toAngle);

        double GetTopPointAtDistance(double distanceAlongPipe);
        double GetBottomPointAtDistance(double distanceAlongPipe);
    }
}
