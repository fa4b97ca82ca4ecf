/*
 * Shared base for HystemExtran7 tabular-data datasets. It keeps the workspace given at
 * construction and exposes the dataset type as an IHe7TabularDataItemType. Subclasses assign
 * DatasetType first and then call IntializeItemsForSubtype, which hands the "Type" field and that
 * type's code to the base. UpdateOrInsertSingleItem loads the stored row with a curve's ID, swaps
 * the curve in or adds it, and saves.
 */
using System;
using System.Diagnostics;

using FOG.Common;
using FOG.Project.Objects.Row;
using fg = FOG.Interfaces;
using fp = FOG.Project;
using sp = FOG.Project.SpecificObjects;
using th = FOG.Project.HystemExtran7;
using sto = FOG.Project.SpecificObjects.TabularData;
using sr = FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    internal partial class He7TabularDataDataset
    {
        protected He7TabularDataWorkspace Workspace { get; set; }
    }

    internal abstract partial class He7TabularDataDataset : sto.FogTabularDataDataset, IHe7TabularDataDataset
    {
        protected He7TabularDataDataset(fg.IFogStructure structure, He7TabularDataWorkspace workspace) : base(structure)
        {
            Workspace = workspace;
        }

        /// <summary>
        /// Must run after DatasetType is set, because it reads DatasetType.Code; a null type throws
        /// here.
        /// </summary>
        protected void IntializeItemsForSubtype()
        {
            this.InitializeItemsForSubtype("Type", (short)DatasetType.Code);
        }
    }

    internal abstract partial class He7TabularDataDataset : sto.FogTabularDataDataset, IHe7TabularDataDataset
    {
        public new IHe7TabularDataItemType DatasetType
        {
            get
            {
                // The cast throws InvalidCastException if the base holds a type that is not an
                // IHe7TabularDataItemType.
                return (IHe7TabularDataItemType)base.DatasetType;
            }

            protected set
            {
                base.DatasetType = value;
            }
        }
        protected override string ElementName { get { return "TabularData"; } }

        public void UpdateOrInsertSingleItem(fg.IFogDatabaseTableBasedSpecialItem curve)
        {
            // Rows that fail to load come back in Errors and are only traced, so the update goes
            // on without them.
            var loadingResult = LoadSingleItemRemovingFailures(((fg.IDistinguishable)curve).ID);
            foreach (var failedLoad in loadingResult.Errors)
            {
                Trace.WriteLine(string.Format("Row {0} is failed to be loaded: {1}", failedLoad.Provider.Row.OID, failedLoad.LoadingException));
            }

            // The first non-deleted loaded item is taken as the stored version of this curve; null
            // means none exists and the curve is added.
            fg.IFogDatabaseTableBasedSpecialItem existingCurve = Items.FirstOrDefaultNotDeletedItem();

            ((sto.FogAbstractTableBasedSpecialItem)curve).ApplyTableChanges();
            if (existingCurve != null)
            {
                // Copying a non-negative OID gives the replacement the stored row's identity; a
                // negative OID is left alone.
                if (existingCurve.OID >= 0)
                {
                    ((fg.IFogRowOidEditing)((fg.IFogRowProvider)curve).Row).AssignOid(existingCurve.OID);
                }
                Items.ReplaceItems(i => i == existingCurve, new[] { curve });
            }
            else
            {
                Items.Add(curve);
            }
            SaveData();
        }
    }
}
