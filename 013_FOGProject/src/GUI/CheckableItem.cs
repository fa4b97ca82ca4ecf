/*
 * Holds a named grid option with a display caption and a checked state; the constructors cover
 * each mix of caption and checked state.
 */
namespace FOG.Project.GUI
{
    public class CheckableItem
    {
        public CheckableItem() { }

        public CheckableItem(string name, bool isChecked)
        {
            Name = name;
            Checked = isChecked;
        }

        public CheckableItem(string name, string caption, bool isChecked)
        {
            Name = name;
            Checked = isChecked;
            Caption = caption;
        }

        public CheckableItem(string name, string caption)
        {
            Name = name;
            Caption = caption;
        }

        public bool Checked { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }

        /// <summary>
        /// Shows the caption in list controls; the two-argument name-and-flag constructor leaves
        /// Caption null, so that item displays as null.
        /// </summary>
        public override string ToString()
        {
            return this.Caption;
        }
    }
}
