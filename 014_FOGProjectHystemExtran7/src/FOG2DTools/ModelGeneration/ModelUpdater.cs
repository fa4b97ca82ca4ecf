/*
 * Asks the user through FrmUpdateModel for an existing model and a new model name, then passes
 * both to ModelGenerationManager.UpdateModel, which does all validation and starts the generator.
 */
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.FOG2DTools.ModelGeneration
{
    public class ModelUpdater
    {
        private readonly FOG.Interfaces.IFogStructure _structure;

        public ModelUpdater(FOG.Interfaces.IFogStructure structure)
        {
            _structure = structure;
        }

        public void UpdateModel()
        {
            string existingModelName = null;
            string newModelName = null;
            using (var form = new FrmUpdateModel(_structure.Project))
            {
                // Cancelling returns before any manager is created, so nothing is written or
                // started.
                if (form.ShowDialog(_structure.Project.OwnerHWnd) != DialogResult.OK)
                {
                    return;
                }
                // The names are read inside the using block, before the form is disposed.
                existingModelName = form.ExistingModelName;
                newModelName = form.NewModelName;
            }
            var modelGenerationManager = new ModelGenerationManager(_structure);
            modelGenerationManager.UpdateModel(existingModelName, newModelName);
        }
    }
}
