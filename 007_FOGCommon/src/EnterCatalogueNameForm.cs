using System.Windows.Forms;

namespace FOG.Common
{
    /// <summary>
    /// Asks for a name that becomes a folder of the catalogue (a user's, say): it must be
    /// non-empty and valid as a file name.
    /// </summary>
    public class EnterCatalogueNameForm : EnterStringValueForm
    {
        public EnterCatalogueNameForm(string prompt, Control anchorControl)
            : base(prompt, anchorControl)
        {
        }

        protected override bool IsValueValid(string value)
        {
            return FileSystemContext.Default.IsFileNameValid(value);
        }
    }
}
