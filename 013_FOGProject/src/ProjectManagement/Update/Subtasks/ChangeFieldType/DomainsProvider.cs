/*
 * Finds the target-workspace domain that a field should use, given the template field's domain and
 * the planned domain changes. GetTargetDomain treats a domain planned for update as unavailable
 * and returns null, so callers build fields without it. GetTargetDomainIncludingUpdating looks up
 * any domain by name. Both match by name only and throw when the target lacks the domain.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.ProjectManagement.Update.Abstract;
using System;

namespace FOG.Project.ProjectManagement.Update.Subtasks.ChangeFieldType
{
    internal class DomainsProvider
    {
        readonly PlannedDomainChanges m_plannedDomainChanges;
        readonly IWorkspaceDomains2 m_targetDomains;

        public DomainsProvider(PlannedDomainChanges plannedDomainChanges, IWorkspaceDomains2 targetDomains)
        {
            if (plannedDomainChanges == null)
            {
                throw new ArgumentNullException("plannedDomainChanges");
            }
            if (targetDomains == null)
            {
                throw new ArgumentNullException("targetDomains");
            }

            m_plannedDomainChanges = plannedDomainChanges;
            m_targetDomains = targetDomains;
        }

        /// <summary>
        /// For example, a template domain planned for update gives null here. An unplanned domain
        /// named X returns the target's X, or throws if the target has no X.
        /// </summary>
        public IDomain GetTargetDomain(IDomain templateDomain)
        {
            if (templateDomain == null)
            {
                return null;
            }
            if (m_plannedDomainChanges.ShouldUpdateDomain(templateDomain))
            {
                return null;
            }

            var targetDomain = m_targetDomains.get_DomainByName(templateDomain.Name);
            if (targetDomain == null)
            {
                throw new Exception("Domain " + templateDomain.Name + " is not found and is not planned for creation");
            }
            return targetDomain;
        }

        /// <summary>
        /// Differs from GetTargetDomain only in skipping the planned-update check. It returns the
        /// target domain even when that domain is being replaced.
        /// </summary>
        public IDomain GetTargetDomainIncludingUpdating(IDomain templateDomain)
        {
            if (templateDomain == null)
            {
                return null;
            }

            var targetDomain = m_targetDomains.get_DomainByName(templateDomain.Name);
            if (targetDomain == null)
            {
                throw new Exception("Domain " + templateDomain.Name + " is not found and is not planned for creation");
            }
            return targetDomain;
        }

        public bool ShouldBeUpdated(IDomain domain)
        {
            return m_plannedDomainChanges.ShouldUpdateDomain(domain);
        }
    }
}
