namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    #region Usings
    using System.Diagnostics;
    using FOG.Interfaces;
    using FOG.Project.SpecificObjects;
    using FOG.Project.SpecificObjects.TimeSeries;
    using System.Linq;

    #endregion

    /// <summary>
    ///     Defines an abstract HYSTEM-EXTRAN 7 time series dataset.
    /// </summary>
    internal abstract class He7TimeSeriesDataset : FogTimeSeriesDataset,
                                                   IHe7TimeSeriesDataset
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="He7TimeSeriesDataset"/> class.
        /// </summary>
        /// <param name="structure">
        /// The project structure.
        /// </param>
        /// <param name="workspace">
        /// The HYSTEM-EXTRAN 7 workspace.
        /// </param>
        protected He7TimeSeriesDataset(IFogStructure structure,
                                       IHe7TimeSeriesWorkspace workspace)
            : base(structure) => Workspace = workspace;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets the Xml data element name.
        /// </summary>
        protected override string ElementName => "TimeSeriesSet";

        /// <summary>
        /// Initializes the items for the subtype of the dataset type.
        /// </summary>
        protected void IntializeItemsForSubtype() => InitializeItemsForSubtype("Type", (short)DatasetType.Code);

        /// <summary>
        /// Gets the HYSTEM-EXTRAN 7 workspace.
        /// </summary>
        protected IHe7TimeSeriesWorkspace Workspace { get; set; }

        #endregion
        #region IHe7TimeSeriesDataset Members

        /// <summary>
        /// Gets the dataset type code.
        /// </summary>
        public new IHe7TimeSeriesItemType DatasetType { get => (IHe7TimeSeriesItemType)base.DatasetType;
                                                        // Stored through the base property, so a value that
                                                        // is not also an IFogTimeDataDatasetType fails with
                                                        // an invalid cast here rather than later.
                                                        protected set => base.DatasetType = (IFogTimeDataDatasetType)value;
        }

        #endregion
        #region Protected Methods

        /// <summary>
        ///     Called when dataset was saved.
        /// </summary>
        protected override void OnSaved()
        {
        }

        #endregion
        #region IHe7TimeSeriesDataset Members

        /// <summary>
        /// Loads only the stored record for this curve's ID, then either replaces it or adds the
        /// curve, and saves the whole dataset in one go.
        /// </summary>
        public void UpdateOrInsertSingleItem(IFogDatabaseTableBasedSpecialItem curve)
        {
            // Load data and ignore rows failed to be loaded-
            var loadResult = base.LoadSingleItemRemovingFailures(curve.ID);
            // Rows that failed to load are dropped and only traced, so a broken stored row never
            // stops the update; the curve is then treated as new if nothing else loaded.
            foreach (var error in loadResult.Errors)
            {
                // Error providers are assumed to be row providers; any other provider type throws
                // an invalid cast here.
                Trace.WriteLine(string.Format("Row {0} is failed to be loaded: {1}",
                                              ((IFogRowProvider)error.Provider).Row.OID,
                                              error.LoadingException));
            }

            // Check if already added
            var existingCurve = Items.FirstOrDefault();

            // Force update items
            ((FogTableBasedSpecialItem)curve).ApplyTableChanges();

            // After the single-item load, the first item is taken as the stored copy of this
            // curve.
            if (existingCurve != null)
            {
                // Set existing oid to object
                if (existingCurve.OID >= 0)
                {
                    ((IFogRowOidEditing)curve.Row).AssignOid(existingCurve.OID);
                }

                ((IFogRowProviderCollection<IFogDatabaseTableBasedSpecialItem>)Items).ReplaceItems(i => i == existingCurve, new[] { curve });
            }
            else
            {
                ((IFogList<IFogDatabaseTableBasedSpecialItem>)Items).Add(new[] { curve });
            }

            // Save data
            SaveData(); 
        }
        #endregion
    }
}
