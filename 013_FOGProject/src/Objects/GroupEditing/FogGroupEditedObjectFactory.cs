/*
 * Builds group-edited objects from a row and its element description, and flags in their
 * parameters whether they came from a map selection. Selected objects start marked as used, and
 * ordinary ones start marked as unused.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
  public class FogGroupEditedObjectFactory : IFogGroupEditedObjectFactory
  {
    public IFogGroupEditedObject CreateSelectedObject(IRow row, IFogElement element)
    {
      var editedObject = InstantiateEditedObject(row, element);
      editedObject.Parameters.IsFromSelection = true;
      editedObject.Parameters.IsUsed = true;
      return editedObject;
    }

    public IFogGroupEditedObject CreateOrdinaryObject(IRow row, IFogElement element)
    {
      var editedObject = InstantiateEditedObject(row, element);
      editedObject.Parameters.IsFromSelection = false;
      editedObject.Parameters.IsUsed = false;
      return editedObject;
    }

    /// <summary>
    /// Subclasses can override this to return another object type, and both public creators then
    /// set their flags on it.
    /// </summary>
    protected virtual IFogGroupEditedObject InstantiateEditedObject(IRow row, IFogElement element)
    {
      return new FogGroupEditedObject(row, element);
    }
  }
}
