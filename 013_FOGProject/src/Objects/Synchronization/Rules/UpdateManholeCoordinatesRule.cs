/*
 * Binds the coordinate rule to the Manhole element, so that its projected point coordinates are
 * written into the XCoord and YCoord fields.
 */
namespace FOG.Project.Objects.Synchronization.Rules
{
    /// <summary>
    /// Updates manhole coordinates
    /// </summary>
    public class UpdateManholeCoordinatesRule : UpdateCoordinatesRule
    {
        public override string ElementName
        {
            get { return "Manhole"; }
        }

        public override string XFieldName
        {
            get { return "XCoord"; }
        }

        public override string YFieldName
        {
            get { return "YCoord"; }
        }
    }
}
