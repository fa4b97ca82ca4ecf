/*
 * A callback that receives the longitudinal section content object that was selected.
 */
namespace FOG.Interfaces
{
    public delegate void OnSelectObject(IFOGLongitudinalSectionContent sectionObject);
}
