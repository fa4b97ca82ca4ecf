/*
 * Seeds a structure with the default 2D ground class and then the default 2D segment classes.
 */
namespace Fog.Project.HE7Flooding2D.Structure
{
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.SpecificObjects.FOG2D;

    class DefaultData2DCreator
    {
        public void InsertDefaultData(IFogStructure structure)
        {
            GroundClass2D.CreateDefaultGoundClass_2D(structure);
            SegmentClass2D.CreateDefaultSegmentClasses(structure);
        }
    }
}
