/*
 * Declares a 2D segment class parameter that is also a table-based, visual special item. Its class
 * id, description, constant value and boundary condition type are settable. The id, value and
 * boundary condition type are nullable, so each may be unset.
 */
using FOG.Interfaces;
using System;
using System.ComponentModel;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7Segmentclass2D : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable,
        IFogDatabaseTableBasedSpecialItem, IFogTableBasedSpecialItem, IFogVisualSpecialObject, IFogDoubleFormater
    {
        int? ClassID { get; set; }

        String Description { get; set; }

        Double? ConstantValue { get; set; }

        EHe7BoundaryConditionType? BoundaryConditionType { get; set; }
    }
}
