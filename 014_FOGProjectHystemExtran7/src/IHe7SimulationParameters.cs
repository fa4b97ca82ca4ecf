/*
 * Carries the main parameter set id, a group filter and the simulation type for a run. It can also
 * validate its parameter set names.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;

namespace FOG.Project.HystemExtran7
{
    public interface IHe7SimulationParameters
    {
        string MainParameterSetId { get; set; }

        IHe7GenericGroupFilter GroupFilter { get; set; }

        He7SimulationType SimulationType { get; set; }

        void ValidateParameterSetNames();
    }
}
