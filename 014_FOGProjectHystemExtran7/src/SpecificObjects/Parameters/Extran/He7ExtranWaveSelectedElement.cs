/*
 * Plain data holder for a selected wave element: an id and free-text comments, both settable
 * without checks.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal sealed class He7ExtranWaveSelectedElement : IHe7ExtranWaveSelectedElement
    {
        #region IHe7ExtranWaveSelectedElement Members

        public string Id { get; set; }

        public string Comments { get; set; }

        #endregion
    }
}
