using FOG.Interfaces;
using Evdania.Extran.Simulation;
using System.ComponentModel;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// /// This is the IHeStructureEdgeItem interface.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IFogParameterBuffer" />
    /// <seealso cref="FOG.Interfaces.IFogObservableRowProvider" />
    /// <seealso cref="FOG.Interfaces.IFogRowProvider" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanging" />
    internal interface IHeStructureEdgeItem : IFogParameterBuffer
    {
        /// <summary>
        /// Gets or sets the name of the structure.
        /// </summary>
        string StructureName { get; set; }

        /// <summary>
        /// Gets or sets the name of the edge.
        /// </summary>
        string EdgeName { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        EKategorieBauwerk Category { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is balance enabled.
        /// </summary>
        bool IsBalanceEnabled { get; set; }

        /// <summary>
        /// Gets the state of the planning.
        /// </summary>
        string PlanningState { get; }

        /// <summary>
        /// Gets the type.
        /// </summary>
        string Type { get; }
    }
}
