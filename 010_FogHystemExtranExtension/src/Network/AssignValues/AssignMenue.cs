/*
 * Builds the Assign menu by registering seven level-assignment command types through AddItem, in
 * the order of the calls. The menu caption comes from the extension's resources, while Name is a
 * fixed identifier.
 */
namespace Fog.HystemExtran.Extension.Network.AssignValues
{
    using System.Runtime.InteropServices;
    using Fog.Extension.Impl;
    using Fog.HystemExtran.Extension.Properties;

    [ComVisible(true)]
    [Guid("f9927b7f-25a0-4c73-b515-5f2edfd1aee9")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.AssignValues.AssignMenue")]
    public class AssignMenue : FogMenu
    {
        public AssignMenue()
        {
            AddItem(typeof(TopLevelEqualToTerrainLevelCommand));

            AddItem(typeof(SurfaceLevelEqualToTerrainLevelCommand));

            AddItem(typeof(LowestLevelFromTerrainCommand));

            AddItem(typeof(TopLevelFromLowestLevelCommand));

            AddItem(typeof(LowestLevelFromTopLevelCommand));

            AddItem(typeof(ManholeLevelEqualToPipeLevelCommand));

            AddItem(typeof(PipeLevelEqualToManholeLevelCommand));
        }

        public override string Caption => Resources.ASSIGN_TOOLBAR_CAPTION;

        /// <summary>
        /// Unlike Caption, Name is not localized, so it stays the same across resource languages.
        /// </summary>
        public override string Name => "AssignMenue";
    }
}
