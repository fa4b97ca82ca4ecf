using System.ComponentModel;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Pollutant attached to one external inflow area. Name identifies this parameter row, while
    /// PollutantName is the separately set label. The concentration may be null when no boundary
    /// value is given. ExternalAreaId links the row to its parent area, and Reset relinks it to a
    /// different pollutant.
    /// </summary>
    public interface IHe7ExternalAreaPollutant : IFogParameter, IFogParameterBuffer, IFogObservableRowProvider, IFogRowProvider, INotifyPropertyChanged, INotifyPropertyChanging, IDistinguishable, IRenamable
    {
        /// <summary>
        /// The name of the overland flow pollutant.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The user set pollutant name.
        /// </summary>
        string PollutantName { get; set; }
        
        /// <summary>
        /// The user set comments for this overland pollutant
        /// </summary>
        string Comments { get; set; }

        /// <summary>
        /// The concentration boundary value.
        /// </summary>
        double? Concentration { get; set; }

        /// <summary>
        /// The id of the parent external area
        /// </summary>
        string ExternalAreaId { get; set; }

        /// <summary>
        /// Relinks this object to a new pollutant
        /// </summary>
        /// <param name="pollutant">The pollutant to which this object should be attached to.</param>
        void Reset(IHe7Pollutant pollutant);
    }
}
