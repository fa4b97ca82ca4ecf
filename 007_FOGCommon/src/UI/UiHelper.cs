namespace FOG.Common.UI
{
    /// <summary>
    /// Entry of a list or combo box: the name shown and the value it stands for.
    /// </summary>
    public class UiHelper<T>
    {
        public string Name { get; set; }

        public T Value { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
