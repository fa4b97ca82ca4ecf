using FOG.Interfaces;
using System.ComponentModel;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// /// This is the IHeStructureNodeItem interface.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IFogParameterBuffer" />
    /// <seealso cref="FOG.Interfaces.IFogObservableRowProvider" />
    /// <seealso cref="FOG.Interfaces.IFogRowProvider" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanging" />
    internal interface IHeStructureNodeItem : IFogParameterBuffer
    {
        /// <summary>
        /// Gets or sets the name of the structure.
        /// </summary>
        string StructureName { get; set; }

        /// <summary>
        /// Gets or sets the name of the node.
        /// </summary>
        string NodeName { get; set; }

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

        /// <summary>
        /// Gets the information.
        /// </summary>
        string Info { get; }
    }
}
