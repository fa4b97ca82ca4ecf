/*
 * Abstract base that stores a name, unchecked, for each derived strategy at construction.
 */
namespace FOG.Project.Objects
{
    public abstract class FogNamedControlStrategy
    {
        protected FogNamedControlStrategy(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
