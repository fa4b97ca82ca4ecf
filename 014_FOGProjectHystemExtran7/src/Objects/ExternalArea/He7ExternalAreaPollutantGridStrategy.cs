/*
 * Binds a data grid to the pollutant parameters of one external area. UpdateValues reloads the
 * items for ExternalAreaId and makes them match the current pollutant definitions, dropping
 * entries for missing or deleted pollutants and adding standard ones for pollutants that have no
 * entry. It then rebinds the grid. Nothing happens until ExternalAreaPollutantDataset is set;
 * Structure is needed whenever ExternalAreaId is set, because the pollutant list is loaded through
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Objects.Structure;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.Objects.ExternalArea
{
    internal sealed class He7ExternalAreaPollutantGridStrategy: SimpleRowProvidersGridStrategy<IHe7ExternalAreaPollutant>
    {
        public IFogStructure Structure { get; set; }

        public He7ExternalAreaPollutantDataset ExternalAreaPollutantDataset { get; set; }

        public string ExternalAreaId { get; set; }

        /// <summary>
        /// If ExternalAreaId is null, the editable items are still reconciled and rebound, but they
        /// are not loaded for an area, and the grid's ReadOnly flag is left as it was.
        /// </summary>
        public override void UpdateValues()
        {
            if ( IsNotInitialized )
                return;

            // Necessary, because otherwise the list and the column are not updated.
            DataGrid.DataSource = null;

            ExternalAreaPollutantDataset.ReconcileEditableItems();
            if ( ExternalAreaId != null )
            {
                ExternalAreaPollutantDataset.InitializeEditableItemsForParent( ExternalAreaId );
                AdjustPollutantParameters();
                DataGrid.ReadOnly = false;
            }

            AssignNewDataSource();
        }

        bool IsNotInitialized => ExternalAreaPollutantDataset == null;

        void AdjustPollutantParameters()
        {
            // The lookup is built before any removal, so the later check against it still sees
            // names whose entries were just removed; those names belong to missing or deleted
            // pollutants, which the second loop does not visit.
            ILookup<string, IHe7ExternalAreaPollutant> externalAreaPollutants = ExternalAreaPollutantDataset.EditableItems.ToLookup( pollutant => pollutant.PollutantName );
            var pollutantDataset = new He7PollutantDataset( Structure );
            pollutantDataset.LoadData();

            foreach ( IGrouping<string,IHe7ExternalAreaPollutant> externalAreaPollutant in externalAreaPollutants )
            {
                IHe7Pollutant pollutant = pollutantDataset.Items.GetById( externalAreaPollutant.Key );
                // Example: the area holds entries A and X, and the pollutant list holds A and B. X
                // has no definition, so it is removed. B is then added with standard parameters,
                // and A is kept as it was.
                if ( pollutant == null || pollutant.Row.RowStatus==FogRowStatuses.Deleted )
                    foreach ( IHe7ExternalAreaPollutant myExternalAreaPollutant in externalAreaPollutant )
                        ExternalAreaPollutantDataset.EditableItems.Remove( myExternalAreaPollutant );

            }

            foreach ( IHe7Pollutant pollutant in pollutantDataset.Items.WithoutDeletedItems() )
            {
                if ( !externalAreaPollutants.Contains( pollutant.Name ) )
                {
                    IHe7ExternalAreaPollutant externalAreaPollutant = ExternalAreaPollutantDataset.CreateStandardParameters( pollutant );
                    ExternalAreaPollutantDataset.AddToCurrentlyEditable( externalAreaPollutant );
                }

            }
        }

        /// <summary>
        /// The copy wraps the same row as the original item.
        /// </summary>
        protected override IHe7ExternalAreaPollutant CreateCopy(IHe7ExternalAreaPollutant item)
        {
            return new He7ExternalAreaPollutant( item.Row );
        }

        protected override IFogRowProviderCollection<IHe7ExternalAreaPollutant> EditableItems => ExternalAreaPollutantDataset.EditableItems;

        protected override IHe7ExternalAreaPollutant CreateNewItem()
        {
            return ExternalAreaPollutantDataset.CreateNewItem();
        }

        /// <summary>
        /// Removes the rows at the grid's currently selected indices through the base Remove.
        /// </summary>
        public void RemoveSelected()
        {
            Remove( SelectedIndices );
        }
    }
}
