/*
 * Binds a basin's tabular data to the single basin-surface curve type. Before display, it copies
 * the bottom level of the basin's one associated manhole onto the curve. The group that owns the
 * basin sets this definition as the group's tabular binding.
 */
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common;


namespace FOG.Project.HystemExtran7.Objects.Basin
{
    internal class He7BasinDependentTabularDataBindingDefinition : He7DependentTabularDataBindingDefinition
    {
        #region Overrides of He7DependentTabularDataBindingDefinition

        /// <summary>
        /// Only one type is offered, so any basin curve lookup or selection can resolve to
        /// BasinSurface alone.
        /// </summary>
        public override TabularDataTypes[] GetAllCompatibleCurveTypes()
        {
            return new TabularDataTypes[] { TabularDataTypes.BasinSurface };
        }

        /// <summary>
        /// Both arguments are ignored, so every property name and value maps to BasinSurface.
        /// </summary>
        public override TabularDataTypes? GetCurveType(string propertyName, object propertyValue)
        {
            return TabularDataTypes.BasinSurface; 
        }

        public override TabularDataTypes? GetCurveType(IFogObject ownerObject)
        {
            return TabularDataTypes.BasinSurface;
        }
        /// <summary>
        /// Requires exactly one associated Manhole and throws a validation exception that gives the
        /// basin ID and the actual count otherwise. If the curve is not an
        /// IHe7BasinTabularDataItem, the cast throws InvalidCastException.
        /// </summary>
        public override void UpdateCurveForVisualization(IFogObject ownerObject, IFogTableBasedSpecialItem tabularCurve)
        {
            var listManholes = ownerObject.GetAssociatedObjects("Manhole");
            if (listManholes.Count != 1)
            {
                throw new FogValidationException(
                    string.Format(Resources.FOR_BASIN_EXACTLY_ONE_MANHOLE_MUST_EXIST, ownerObject.FullName.ID, listManholes.Count));
            }

            IFogObject ownerManhole = listManholes[0];
            
            IHe7BasinTabularDataItem bd = (IHe7BasinTabularDataItem)(tabularCurve);
            // A null or unconvertible BottomLevel becomes 0.0 through GetValueOrDefault. For
            // example, a manhole with no bottom level gives OwnerBottomLevel 0.
            bd.OwnerBottomLevel = FogValuesConverter.ToNullableDouble(ownerManhole.GetValue("BottomLevel")).GetValueOrDefault();
        }
        #endregion
    }
}
