/*
 * Replaces domains in a project workspace with copies taken from its template workspace. Perform
 * opens the template workspace named by the project and walks every template domain. For each
 * domain that PlannedDomainChanges marks for update, it deletes any domain of the same name in the
 * target and adds a clone of the template domain. Any exception is logged as a critical entry and
 * does not propagate; this includes the critical exception raised when a delete fails. The walk
 * ends at that domain, so the domains after it are left as they were.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Project.ProjectManagement.Update.Abstract;

namespace FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType
{
    internal class DomainUpdater
    {
        public DomainUpdater(IFogProjectTemplateDataset templateDataset, IEventLog log, string taskName)
        {
            if (templateDataset == null)
            {
                throw new ArgumentNullException("templateDataset");
            }
            if (log == null)
            {
                throw new ArgumentNullException("log");
            }
            if (taskName == null)
            {
                throw new ArgumentNullException("taskName");
            }

            TemplateDataset = templateDataset;
            Log = log;
            TaskName = taskName;
        }

        private IFogProjectTemplateDataset TemplateDataset { get; }

        public IEventLog Log { get; set; }
        public string TaskName { get; set; }

        public void Perform(IFogProjectWorkspaceName workspaceName, PlannedDomainChanges plannedDomainChanges)
        {
            try
            {
                var templateWorkspace = (IWorkspaceDomains2)TemplateDataset.OpenTemplateWorkspace(workspaceName.GetTemplateName());
                var targetWorkspace = (IWorkspaceDomains2)workspaceName.Workspace;

                var templateDomains = templateWorkspace.Domains;
                IDomain templateDomain;
                // Next returns null once the enumeration is exhausted, which ends the loop.
                while ((templateDomain = templateDomains.Next()) != null)
                {
                    if (plannedDomainChanges.ShouldUpdateDomain(templateDomain))
                    {
                        AlterOrCreateDomain(targetWorkspace, templateDomain);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.AddEntry(TaskName, ex.Message, EventType.Critical);
            }
        }

        private void AlterOrCreateDomain(IWorkspaceDomains2 domains, IDomain templateDomain)
        {
            if (templateDomain == null)
            {
                return;
            }

            // The clone is taken before the existing target domain is deleted. The clone is what
            // gets added to the target, not the object enumerated from the template workspace.
            var domainToCreate = (IDomain)((IClone)templateDomain).Clone();
            var existingDomain = domains.get_DomainByName(templateDomain.Name);
            // A domain is replaced, not edited in place: the old definition is removed by name and
            // the new one is added. A target that has no such domain simply has it created.
            if (existingDomain != null)
            {
                try
                {
                    domains.DeleteDomain(existingDomain.Name);
                }
                catch (Exception ex)
                {
                    throw new FogProjectUpdateCriticalException(
                        string.Format(Resources.CANNOT_DELETE_DOMAIN_TEMPLATE, existingDomain.Name), ex);
                }
            }
            domains.AddDomain(domainToCreate);
        }
    }
}
