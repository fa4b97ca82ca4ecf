/*
 * Pairs the text a combo box shows with the string value it selects.
 */
namespace FOG.Project.HystemExtran7.FOG2DTools.Comobox
{
    class ComboboxFieldItem
    {
        #region public properties

        public string DisplayName { get; set; }
        public string Value { get; set; }

        #endregion
    }
}
