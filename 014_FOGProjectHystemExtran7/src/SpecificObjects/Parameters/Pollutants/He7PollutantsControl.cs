/*
 * Edits the list of Extran 7 pollutant items. The constructor wires the toolbar buttons and list
 * box to a list mediator and binds the name and comment text boxes to item properties. OnLoad then
 * passes the default item id, the dataset and the maximum id length to the mediator and
 * initializes it. Rename events from the list are forwarded to ListMediatorOnItemRenamed.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants
{
    /// <summary>
    /// GUI for Extran 7 pollutant parameters
    /// </summary>
    partial class He7PollutantsControl : FogParameterControl , IFogParameterControlHelpCode
    {
        /// <summary>
        /// Initializes new <see cref="He7PollutantsControl" />
        /// </summary>
        public He7PollutantsControl()
        {
            InitializeComponent();
            // The mediator is built after InitializeComponent, because the list mediator set up
            // below takes the buttons and list box, which exist only once that method has run.
            m_mediator = new He7PollutantsControlMediator(this);

            m_mediator.ListMediator = new DatasetItemListMediator<IHe7Pollutant>()
            {
                AddButton = btnAdd,
                DeleteButton = btnDelete,
                RenameButton = btnRename,
                CopyButton = btnCopy,
                ItemsList = lbItems,
                NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7Pollutant>()
                {
                    NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
                }
            };
            m_mediator.ListMediator.ItemRenamed += ListMediatorOnItemRenamed;

            m_mediator.ItemControlsMediator = new FogDataItemControlMediator<IHe7Pollutant>();
            // The first delegate copies the item's value into the text box, and the second writes
            // the edited text back to the item.
            m_mediator.ItemControlsMediator.BindTextBoxToProperty( txtEvaporationId , ( textbox , item ) => { textbox.Text = item.Name; } , ( textbox , item ) => { item.Name = textbox.Text; } );
            m_mediator.ItemControlsMediator.BindTextBoxToProperty( txbComment , ( textbox , item ) => { textbox.Text = item.Comment; } , ( textbox , item ) => { item.Comment = textbox.Text; } );
        }

        protected override void SelectDefaultItem(){
            // The id is copied before selecting, so the mediator picks the control's current
            // default rather than a stale one.
            m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
        }

        private IFogUniqueIdRowProviderDataset<IHe7Pollutant> Dataset
        {
            // Casting through object compiles whatever ParameterSet's declared type is. A
            // parameter set of another kind throws InvalidCastException here, which OnLoad
            // catches.
            get { return ( (IHe7PollutantParameterSet)(object)ParameterSet ).Dataset; }
        }

        #region events

        /// <summary>
        /// Overrides base OnLoad
        /// </summary>
        /// <param name="e">Arguments sent with the event</param>
        protected override void OnLoad( EventArgs e )
        {
            try{
                base.OnLoad( e );
                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                // Initialize runs last, after all of its inputs are set. Any failure is shown as
                // an error message rather than rethrown.
                m_mediator.Initialize();
            }
            catch ( Exception ex ){
                CommonUtils.ShowUnknownErrorMessage( this, ex );
            }
        }

        #endregion

        public FogHelpCodes HelpCode
        {
            get { return FogHelpCodes.ParameterStoffe; }
        }
    }
}
