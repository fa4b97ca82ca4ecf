using FOG.Interfaces;
using System.ComponentModel;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// The interface for instances of the HeStructurePreviousStructureItem class.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IFogParameterBuffer" />
    /// <seealso cref="FOG.Interfaces.IFogObservableRowProvider" />
    /// <seealso cref="FOG.Interfaces.IFogRowProvider" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanging" />
    internal interface IHeStructurePreviousStructureItem : IFogParameterBuffer
    {
        /// <summary>
        /// Gets or sets the name of the structure.
        /// </summary>
        string StructureName { get; set; }

        /// <summary>
        /// Gets or sets the name of the previous structure.
        /// </summary>
        string PreviousStructureName { get; set; }

        /// <summary>
        /// Gets or sets the flow time.
        /// </summary>
        double? FlowTime { get; set; }
    }
}
