/*
 * Brings the attribute domains of a project workspace in line with its template workspace.
 * DoPerform enumerates each template domain, and UpdateDomainIfRequired looks up the same-named
 * domain in the project. If NeedToUpdateDomain finds they differ, AlterOrCreateDomain adds or
 * replaces it. When the two domains have different field types, a coded-value domain is rebuilt
 * with its values converted to the project's type. Failures are logged as critical, either once
 * per domain without stopping the loop, or once for the whole run when the workspaces cannot be
 * opened or enumerated.
 */
using System;
using System.Globalization;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class UpdateDomainsTask : ProjectUpdateSubTask
    {
        public IFogProjectTemplateDataset TemplateDataset { get; set; }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            try
            {
                IWorkspace templateWorkspace = TemplateDataset.OpenTemplateWorkspace(workspaceName.GetTemplateName());
                var templateDomains = (IWorkspaceDomains2) templateWorkspace;
                var targetDomains = (IWorkspaceDomains2) workspaceName.Workspace;
                // IEnumDomain.Next returns null after the last domain, which ends the loop.
                IEnumDomain enumeratorToBeGiven = templateDomains.Domains;
                IDomain templateDomain = enumeratorToBeGiven.Next();
                while (templateDomain != null)
                {
                    UpdateDomainIfRequired(targetDomains, templateDomain);
                    templateDomain = enumeratorToBeGiven.Next();
                }
            }
            catch (Exception e)
            {
                Log.AddEntry(TaskName, e.Message, EventType.Critical);
            }
        }

        private void UpdateDomainIfRequired(IWorkspaceDomains2 targetDomains, IDomain templateDomain)
        {
            // Each domain has its own try, so a failure, including a failed value conversion, is
            // logged with the domain name and the next domain is still processed.
            try
            {
                IDomain targetDomain = targetDomains.get_DomainByName(templateDomain.Name);
                if (NeedToUpdateDomain(templateDomain, targetDomain))
                {
                    AlterOrCreateDomain(targetDomains, templateDomain);
                }
            }
            catch (Exception e)
            {
                Log.AddEntry(TaskName, templateDomain.Name + ":" + e.Message, EventType.Critical);
            }
        }

        /// <summary>
        /// A missing project domain counts as a change. Two coded-value domains differ if their
        /// code counts differ or if any code at the same index has another name or value, so
        /// reordered codes also count as a change. Any other pair, such as two range domains,
        /// returns false and is never updated here.
        /// </summary>
        private bool NeedToUpdateDomain(IDomain templateDomain, IDomain targetDomain)
        {
            if (templateDomain == null && targetDomain == null)
            {
                return false;
            }
            if (templateDomain == null || targetDomain == null)
            {
                return true;
            }
            if (templateDomain is ICodedValueDomain && targetDomain is ICodedValueDomain)
            {
                var templateCodedDomain = (ICodedValueDomain) templateDomain;
                var targetCodedDomain = (ICodedValueDomain) targetDomain;
                if (templateCodedDomain.CodeCount != targetCodedDomain.CodeCount)
                {
                    return true;
                }
                for (int i = 0; i < templateCodedDomain.CodeCount; i++)
                {
                    if (templateCodedDomain.get_Name(i) != targetCodedDomain.get_Name(i)
                        || !CommonUtils.AreObjectsEqual(templateCodedDomain.get_Value(i),
                                                        targetCodedDomain.get_Value(i)))
                        return true;
                }
            }
            return false;
        }

        void AlterOrCreateDomain(IWorkspaceDomains2 domains, IDomain templateDomain)
        {
            if (templateDomain == null)
            {
                return;
            }
            // The template domain is cloned, so the object added to the project workspace is
            // separate from the template's.
            var newDomain = (IDomain) ((IClone) templateDomain).Clone();
            IDomain targetDomain = domains.get_DomainByName(templateDomain.Name);

            if (targetDomain == null)
            {
                domains.AddDomain(newDomain);
                return;
            }
            // With the same field type, the project domain is replaced in place by the template's
            // definition.
            if (newDomain.FieldType == targetDomain.FieldType)
            {
                domains.AlterDomain(newDomain);
                return;
            }
            // With a different field type, only coded-value domains are converted, keeping the
            // project's field type; when no conversion is possible, nothing is changed and nothing
            // is logged.
            if (newDomain is ICodedValueDomain)
            {
                var convertedDomain =
                    (IDomain) TryConvertDomainToType((ICodedValueDomain) newDomain, targetDomain.FieldType);
                if (convertedDomain != null)
                {
                    domains.AlterDomain(convertedDomain);
                    this.Log.AddEntry(this.TaskName,
                                      string.Format(Resources.DOMAIN_WAS_CONVERTED_TEMPLATE, convertedDomain.Name),
                                      EventType.Info);
                }
            }
        }

        private static ICodedValueDomain TryConvertDomainToType(ICodedValueDomain domain,
                                                                esriFieldType newFieldType)
        {
            Type domainItemType = GetTypeFromFieldType(((IDomain) domain).FieldType);
            Type newItemType = GetTypeFromFieldType(newFieldType);
            // Field types without a CLR mapping, such as blob or GUID, make the conversion
            // impossible, and null is returned.
            if (domainItemType == null || newItemType == null)
            {
                return null;
            }
            // A new domain is built rather than changing the clone's type; its name and merge
            // policy are copied from the template.
            ICodedValueDomain targetDomain = new CodedValueDomainClass();
            ((IDomain) targetDomain).Name = ((IDomain) domain).Name;
            ((IDomain) targetDomain).FieldType = newFieldType;
            ((IDomain) targetDomain).MergePolicy = ((IDomain) domain).MergePolicy;
            for (int i = 0; i < domain.CodeCount; i++)
            {
                // Each code value is converted using the current culture; e.g. the string "12" for
                // a small-integer field becomes short 12. A value that cannot be converted throws,
                // and UpdateDomainIfRequired catches and logs it.
                object val = Convert.ChangeType(domain.get_Value(i), newItemType, CultureInfo.CurrentCulture);
                targetDomain.AddCode(val, domain.get_Name(i));
            }
            return targetDomain;
        }

        /// <summary>
        /// Maps the field types whose values Convert.ChangeType can produce: date, double, integer,
        /// single, small integer and string. Blob, geometry, GlobalID, GUID, OID, raster and any
        /// other type map to null.
        /// </summary>
        private static Type GetTypeFromFieldType(esriFieldType fieldType)
        {
            esriFieldType fieldType2 = fieldType;
            switch (fieldType2)
            {
                case esriFieldType.esriFieldTypeBlob:
                    {
                        return null;
                    }
                case esriFieldType.esriFieldTypeDate:
                    {
                        return typeof (DateTime);
                    }
                case esriFieldType.esriFieldTypeDouble:
                    {
                        return typeof (double);
                    }
                case esriFieldType.esriFieldTypeGeometry:
                    {
                        return null;
                    }
                case esriFieldType.esriFieldTypeGlobalID:
                    {
                        return null;
                    }
                case esriFieldType.esriFieldTypeGUID:
                    {
                        return null;
                    }
                case esriFieldType.esriFieldTypeInteger:
                    {
                        return typeof (int);
                    }
                case esriFieldType.esriFieldTypeOID:
                    {
                        return null;
                    }
                case esriFieldType.esriFieldTypeRaster:
                    {
                        return null;
                    }
                case esriFieldType.esriFieldTypeSingle:
                    {
                        return typeof (float);
                    }
                case esriFieldType.esriFieldTypeSmallInteger:
                    {
                        return typeof (short);
                    }
                case esriFieldType.esriFieldTypeString:
                    {
                        return typeof (string);
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        public override string TaskName
        {
            get
            {
                return Resources.UDPATE_FIELD_DOMAINS_TASK_NAME;
            }
        }
    }
}
