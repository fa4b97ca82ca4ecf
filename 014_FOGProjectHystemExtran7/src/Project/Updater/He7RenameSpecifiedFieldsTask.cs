/*
 * Registers two field renames with the inherited rename task in its constructor: on
 * Einzeleinleiter, an old name that ends in a non-breaking space becomes Frischwasserverbrauch,
 * and on Aussengebiet, Laenge becomes Laengster_Fliessweg.
 */
using FOG.Project.ProjectManagement.Update.Subtasks;

namespace FOG.Project.HystemExtran7.Project.Updater
{
  internal class He7RenameSpecifiedFieldsTask : FogRenameSpecifiedFieldsTask
  {
    public He7RenameSpecifiedFieldsTask()
    {
      AddRules(new RenameRule[]
        {
          new RenameRule
            {
              DatasetName = "Einzeleinleiter", OldFieldName = "Frischwasserverbrauch\u00A0",
              NewFieldName = "Frischwasserverbrauch"
            },

          new RenameRule
            {
              DatasetName = "Aussengebiet", OldFieldName = "Laenge",
              NewFieldName = "Laengster_Fliessweg"
            }
        });
    }
  }
}
