/*
 * Wave output settings held as a parameter buffer, with a subnet output file, start and time step,
 * plus lists of wave files and selected elements. A second small interface describes one selected
 * element by id and comments.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    using System.Collections.Generic;

    internal interface IHe7ExtranWave : IFogParameterBuffer
    {
        #region Properties

        string SubnetOutputFile { get; set; }

        System.DateTime? SubnetOutputStart { get; set; }

        double SubnetOutputTimeStep { get; set; }

        #endregion Properties

        #region Methods

        void UpdateListData();

        #endregion Methods

        #region Delegating properties

        /// <summary>
        /// Both lists are settable IList properties, so they can be replaced whole or edited in
        /// place.
        /// </summary>
        IList<IHe7WaveFile> WaveFiles { get; set; }

        IList<IHe7NetworkItemForSelection> WaveSelectedElements { get; set; }

        #endregion

    }

    /// <summary>
    /// Not referenced by IHe7ExtranWave, whose selected elements are typed
    /// IHe7NetworkItemForSelection.
    /// </summary>
    internal interface IHe7ExtranWaveSelectedElement
    {
        string Comments { get; set; }

        string Id { get; set; }
    }
}
