namespace FOG.Project.HystemExtran7.GroupFiltering
{
    /// <summary>
    /// Base of the group filters: a filter is known by its name; the derived class says which kind
    /// of filter it is.
    /// </summary>
    abstract class He7Filter : IHe7GenericGroupFilter
    {
        protected He7Filter(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public abstract EGroupFilterType Type { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
