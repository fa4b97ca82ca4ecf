/*
 * Compares every domain in a project's template workspace with the project-workspace domain of the
 * same name. Domains that are missing or differ are collected into a PlannedDomainChanges. The
 * template workspace is opened from the template dataset by the workspace's template name. A
 * lookup or comparison error is logged as a critical entry under the task name and that domain is
 * skipped, so one failing domain does not stop the scan. Domains found only in the project are
 * never examined.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType
{
    class PlannedDomainChangesFactory
    {
        public PlannedDomainChangesFactory(IFogProjectTemplateDataset templateDataset, IEventLog log, string taskName)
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

        private IFogProjectTemplateDataset TemplateDataset { get; set; }
        private IEventLog Log { get; set; }
        private string TaskName { get; set; }

        public PlannedDomainChanges FindDomainsToChange(IFogProjectWorkspaceName workspaceName)
        {
            if (workspaceName == null)
            {
                throw new ArgumentNullException("workspaceName");
            }
            PlannedDomainChanges changesMap = new PlannedDomainChanges();
            IWorkspaceDomains2 templateDomains = (IWorkspaceDomains2)TemplateDataset.OpenTemplateWorkspace(workspaceName.GetTemplateName());
            IWorkspaceDomains2 targetDomains = (IWorkspaceDomains2)workspaceName.Workspace;
            IEnumDomain domainEnumerator = templateDomains.Domains;
            IDomain templateDomain;
            while ((templateDomain = domainEnumerator.Next()) != null)
            {
                DomainChange domainChange = LocateDomainChange(targetDomains, templateDomain);
                if (domainChange != null)
                {
                    changesMap.Add(domainChange);
                }
            }
            return changesMap;
        }

        /// <summary>
        /// An error is logged as the domain name, a colon and the exception message. The method
        /// then returns null, so FindDomainsToChange adds nothing for that domain.
        /// </summary>
        private DomainChange LocateDomainChange(IWorkspaceDomains2 targetDomains, IDomain templateDomain)
        {
            string domainName = templateDomain.Name;
            try
            {
                IDomain targetDomain = targetDomains.get_DomainByName(domainName);
                return NeedToUpdateDomain(templateDomain, targetDomain);
            }
            catch (Exception ex)
            {
                Log.AddEntry(TaskName, domainName + ":" + ex.Message, EventType.Critical);
            }
            return null;
        }

        /// <summary>
        /// A null template domain means no change, and a null target domain is marked as new.
        /// Differing field types count as a change. For two coded-value domains, a different code
        /// count or any differing name or value at the same index is also a change. All other cases
        /// report no change, including equal field types where either domain is not coded-value.
        /// Example: template codes 1=A, 2=B against target 1=A, 2=C differ at index 1, so a change
        /// is returned. The same codes in another order also count as a change.
        /// </summary>
        private DomainChange NeedToUpdateDomain(IDomain templateDomain, IDomain targetDomain)
        {
            if (templateDomain == null && targetDomain == null)
            {
                return null;
            }
            if (templateDomain == null)
            {
                return null;
            }
            if (targetDomain == null)
            {
                return new DomainChange(templateDomain.Name) { IsNew = true };
            }
            if (templateDomain.FieldType != targetDomain.FieldType)
            {
                return new DomainChange(templateDomain.Name);
            }
            if (templateDomain is ICodedValueDomain && targetDomain is ICodedValueDomain)
            {
                ICodedValueDomain templateCodedValueDomain = (ICodedValueDomain)templateDomain;
                ICodedValueDomain targetCodedValueDomain = (ICodedValueDomain)targetDomain;
                if (templateCodedValueDomain.CodeCount != targetCodedValueDomain.CodeCount)
                {
                    return new DomainChange(templateDomain.Name);
                }
                for (int i = 0; i < templateCodedValueDomain.CodeCount; i++)
                {
                    if (templateCodedValueDomain.get_Name(i) != targetCodedValueDomain.get_Name(i) ||
                        !Common.CommonUtils.AreObjectsEqual(templateCodedValueDomain.get_Value(i), targetCodedValueDomain.get_Value(i)))
                    {
                        return new DomainChange(templateDomain.Name);
                    }
                }
            }
            return null;
        }
    }
}
