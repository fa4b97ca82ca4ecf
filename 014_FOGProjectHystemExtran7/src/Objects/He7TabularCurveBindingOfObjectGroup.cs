/*
 * Generic bindings between owner objects and the tabular curves stored for them, with T being a
 * value type that names a curve kind. The Definition supplies which curve types are compatible and
 * which one an owner currently uses. Every public delete overload resolves a set of types and then
 * calls the abstract per-type DeleteAssociatedCurve once per type, so subclasses only implement
 * that single deletion step along with showing, saving and deleting individual curves. Definition
 * must be assigned before any delete method is called, because each one reads it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects
{
    internal abstract class He7DependentTableBasedBinding<T> where T : struct
    {
        public IFogStructure Structure { get; set; }
        public He7DependentTableBasedBindingDefinition<T> Definition { get; set; }

        /// <summary>
        /// Builds a one-name list from the owner's full name and deletes every compatible curve
        /// type for that owner.
        /// </summary>
        public  void DeleteAssociatedCurve(IFogObject ownerObject)
        {
            IFogGroupObjectNamesList temp = new FogGroupObjectNamesList {{ownerObject.FullName}};
            foreach (T curveType in Definition.GetAllCompatibleCurveTypes())
            {
                DeleteAssociatedCurve(curveType, temp);
            }
        }
        /// <summary>
        /// Deletes all associated curves of all types
        /// </summary>
        public void DeleteAssociatedCurve(IFogGroupObjectNamesList objectNamesToDelete)
        {
            DeleteAssociatedCurve(objectNamesToDelete, Definition.GetAllCompatibleCurveTypes());
        }

        /// <summary>
        /// Deletes associated curves of the given types
        /// </summary>
        private void DeleteAssociatedCurve(IFogGroupObjectNamesList objectNamesToDelete, IEnumerable<T> typesToDelete)
        {
            foreach (T type in typesToDelete)
            {
                DeleteAssociatedCurve(type, objectNamesToDelete);
            }
        }
        /// <summary>
        /// Deletes all curves except the one having the given ownerObject's type
        /// </summary>
        /// <param name="ownerObject"></param>
        public void DeleteAssociatedTabularDataOfWrongTypes(IFogObject ownerObject)
        {
            IFogGroupObjectNamesList temp = new FogGroupObjectNamesList {ownerObject.FullName};
            // A null curve type means the owner currently has no valid type, so every compatible
            // type is removed.
            var curveType = Definition.GetCurveType(ownerObject);

            T[] allTypes = Definition.GetAllCompatibleCurveTypes();
            // Example: with compatible types {A, B, C} and the owner using B, only A and C are
            // deleted; with a null type, all three are. Except also drops duplicate entries.
            var typesToBeDeleted = curveType == null ? allTypes : allTypes.Except(new[] { curveType.GetValueOrDefault() });
            DeleteAssociatedCurve(temp, typesToBeDeleted);

        }
        /// <summary>
        /// The single deletion step that every public overload ends in, called once per curve type.
        /// </summary>
        protected abstract void DeleteAssociatedCurve(T tabularDataType, IFogGroupObjectNamesList objectNamesToDelete);

        public abstract void ShowCurveForObject(IFogDatabaseTableBasedSpecialItem tabularData, IFogObject ownerObject,
                                                IWin32Window ownerDialog, IFogSpecialObjectTableLayout format);

        public abstract void ShowCurveForObject(IFogDatabaseTableBasedSpecialItem tabularData, IFogObject ownerObject,
                                                IWin32Window ownerDialog);
        public abstract void SaveCurveForObject(IFogDatabaseTableBasedSpecialItem tabularData, IFogObject ownerObject);
        public abstract void DeleteCurve(T curveType, IFogDatabaseTableBasedSpecialItem curveItem);
    }
    /// <summary>
    /// Maps owners and property values to curve types and lists all curve types the binding
    /// handles.
    /// </summary>
    internal abstract class He7DependentTableBasedBindingDefinition<T> where T : struct
    {
        public abstract T? GetCurveType(IFogObject ownerObject);
        /// <summary>
        /// Gives the curve type selected by a property value, or null when the value selects none.
        /// </summary>
        public abstract T? GetCurveType(string propertyName, object propertyValue);
        public abstract T[] GetAllCompatibleCurveTypes();
        /// <summary>
        /// Does nothing by default; subclasses may override it to adjust a curve before it is
        /// shown.
        /// </summary>
        public virtual void UpdateCurveForVisualization(IFogObject ownerObject, IFogTableBasedSpecialItem tabularCurve)
        {
        }
    }
}
