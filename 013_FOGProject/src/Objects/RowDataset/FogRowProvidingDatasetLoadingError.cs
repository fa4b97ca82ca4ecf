/*
 * Describes the outcome of loading a dataset's rows as an array of per-row error bindings, from
 * which IsError and HasOnlyNameIssues are derived. Concrete subclasses decide whether duplicate
 * names can be resolved by renaming and how the dataset is unloaded. NoError is a shared instance
 * with an empty array, and its actions do nothing.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.Objects.RowDataset
{
    public abstract class FogRowProvidingDatasetLoadingError : IFogRowProvidingDatasetLoadingError
    {
        protected FogRowProvidingDatasetLoadingError(IFogRowProviderLoadingExceptionBinding[] errors)
        {
            if (errors == null)
            {
                throw new ArgumentNullException("errors");
            }
            Errors = errors;
        }

        /// <summary>
        /// Created on the first read of NoError and reused afterwards.
        /// </summary>
        private static IFogRowProvidingDatasetLoadingError m_noError;
        public static IFogRowProvidingDatasetLoadingError NoError
        {
            get { return m_noError ?? (m_noError = new NoLoadingError()); }
        }

        private sealed class NoLoadingError : FogRowProvidingDatasetLoadingError
        {
            public NoLoadingError()
                : base(new IFogRowProviderLoadingExceptionBinding[0])
            {

            }

            public override void ResolveByRenamingDuplicates()
            { }

            public override void UnloadDataset()
            { }

            public override bool CanUseRenaming
            {
                get { return false; }
            }
        }

        public abstract bool CanUseRenaming
        {
            get;
        }

        public abstract void ResolveByRenamingDuplicates();

        [XmlIgnore]
        public IFogRowProviderLoadingExceptionBinding[] Errors
        {
            get;
        }

        public bool IsError
        {
            // An empty array means success, which is how NoError reports that there is no error.
            get { return Errors.Length != 0; }
        }

        public bool HasOnlyNameIssues
        {
            get
            {
                // All over an empty array returns true, so NoError also reports true here. IsError
                // is what separates real name issues from no errors at all.
                return Errors.All(e => e.LoadingException is NotUniqueIdException);
            }
        }

        public void ResolveByDeletingRowsWithErrors()
        {
        }

        public abstract void UnloadDataset();
    }
}
