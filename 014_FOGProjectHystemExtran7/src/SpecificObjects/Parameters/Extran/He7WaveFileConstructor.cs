/*
 * Creates a new wave file entry whose path starts empty; each call returns a separate object.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran
{
    internal sealed class He7WaveFileConstructor : IObjectConstructorFactory<IHe7WaveFile>
    {
        #region IObjectConstructorFactory<IHe7WaveFile> Members

        public IHe7WaveFile CreateNewItem()
        {
            return new He7WaveFile(string.Empty);
        }

        #endregion
    }
}
