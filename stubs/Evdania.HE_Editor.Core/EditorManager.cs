// Stands in for the maker's library Evdania.HE_Editor.Core (class EditorManager).
using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// The editor's process-wide manager: the model the editor dialogs work on, their icon and the
    /// catalog of the dialogs it can open by name.
    /// </summary>
    public class EditorManager
    {
        private static readonly EditorManager _manager = new EditorManager();

        private EditorManager()
        {
            Katalog = new DialogKatalog();
        }

        public static EditorManager Manager
        {
            get { return _manager; }
        }

        public EvdaniaSystem ExtranSystem { get; set; }

        public Icon Icon { get; set; }

        public DialogKatalog Katalog { get; private set; }

        /// <summary>Resolves the references of the model the dialogs are about to edit.</summary>
        public void InitializeExtranSystem()
        {
            if (ExtranSystem == null)
            {
                throw new InvalidOperationException("Es ist kein System gesetzt.");
            }
            ExtranSystem.CheckAllReferences();
        }

        /// <summary>Opens the dialog of the given full class name on the current model.</summary>
        public DialogResult ShowDialog(string formClassName)
        {
            using (FrmEditorBasis form = Katalog.Create(formClassName))
            {
                form.ExtranSystem = ExtranSystem;
                if (Icon != null)
                {
                    form.Icon = Icon;
                }
                return form.ShowDialog();
            }
        }
    }

    /// <summary>The editor dialogs that can be opened by their class name.</summary>
    public class DialogKatalog
    {
        public FrmEditorBasis Create(string formClassName)
        {
            Type type = typeof(DialogKatalog).Assembly.GetType(formClassName, false);
            if (type == null || !typeof(FrmEditorBasis).IsAssignableFrom(type))
            {
                throw new ArgumentException("Unbekannter Dialog: " + formClassName, nameof(formClassName));
            }
            return (FrmEditorBasis)Activator.CreateInstance(type);
        }
    }
}
