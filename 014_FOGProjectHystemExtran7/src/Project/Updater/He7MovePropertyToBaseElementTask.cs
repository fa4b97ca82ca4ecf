/*
 * Moves the Planungsstatus value from several datasets onto Haltung and Schacht, with all
 * configuration done in the constructor. Rules for Pumpe, Drossel, GrundSeitenauslass, HRegler,
 * QRegler, Wehr and Schieber target Haltung, and rules for Auslass and Speicherschacht target
 * Schacht. Every rule uses Name as the identifier field on both sides and Planungsstatus as both
 * source and target field. The nine finished rules go to the inherited AddRules, and the base task
 * decides when and how they run.
 */
using FOG.Project.ProjectManagement.Update.Subtasks;
using System.Linq;

namespace FOG.Project.HystemExtran7.Project.Updater
{
  internal class He7MovePropertyToBaseElementTask : FogMovePropertyToBaseElementTask
  {
    public He7MovePropertyToBaseElementTask()
    {
      // Each of these seven rules gets Haltung as its target in the first loop below, so only the
      // source side is filled in here.
      MoveRule[] nodeRules = new[]
        {
          new MoveRule
            {
              SourceDatasetName = "Pumpe",
              SourceIdFieldName = "Name"
            },
          new MoveRule
            {
              SourceDatasetName = "Drossel",
              SourceIdFieldName = "Name"
            },
          new MoveRule
            {
              SourceDatasetName = "GrundSeitenauslass",
              SourceIdFieldName = "Name"
            },
          new MoveRule
            {
              SourceDatasetName = "HRegler",
              SourceIdFieldName = "Name"
            },
          new MoveRule
            {
              SourceDatasetName = "QRegler",
              SourceIdFieldName = "Name"
            },
          new MoveRule
            {
              SourceDatasetName = "Wehr",
              SourceIdFieldName = "Name"
            },
          new MoveRule
            {
              SourceDatasetName = "Schieber",
              SourceIdFieldName = "Name"
            }
        };

      // Both rules here get Schacht as their target in the second loop.
      MoveRule[] arcRules = new[]
        {
          new MoveRule
            {
              SourceDatasetName = "Auslass",
              SourceIdFieldName = "Name"
            },
          new MoveRule
          {
            SourceDatasetName = "Speicherschacht",
            SourceIdFieldName = "Name"
          }
        };

      string targetPipeDatasetName = "Haltung";
      string targetIdPipeFieldName = "Name";

      foreach (MoveRule r in nodeRules)
      {
        r.TargetDatasetName = targetPipeDatasetName;
        r.TargetIdFieldName = targetIdPipeFieldName;
      }

      string targetNodeDatasetName = "Schacht";
      string targetIdNodeFieldName = "Name";

      foreach (MoveRule r in arcRules)
      {
        r.TargetDatasetName = targetNodeDatasetName;
        r.TargetIdFieldName = targetIdNodeFieldName;
      }

      string propertyFieldName = "Planungsstatus";

      MoveRule[] rules = nodeRules.Concat(arcRules)
                                  .ToArray();

      // Concat keeps references to the same MoveRule objects, so setting the property field once
      // here reaches rules from both groups.
      foreach (MoveRule r in rules)
      {
        r.SourcePropertyFieldName = propertyFieldName;
        r.TargetPropertyFieldName = propertyFieldName;
      }

      // Called once, after every field of all nine rules has been set.
      AddRules(rules);
    }
  }
}
