/*
 * An internal contract that computes string results for one field of a group-edited object.
 */
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    internal interface IFogObjectGroupEditingImpl
    {
        string[] PerformCalculation(string fieldName, FogGroupEditedObject item);
    }
}
