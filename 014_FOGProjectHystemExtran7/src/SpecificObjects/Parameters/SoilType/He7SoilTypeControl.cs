/*
 * Edits the soil type parameter items of a parameter set. A list mediator wires the add, delete,
 * rename and copy buttons to the list box. An item-controls mediator binds each edit field to one
 * property of the selected item, in both directions. The constructor builds both mediators. OnLoad
 * hands the dataset and limits to the shared mediator and initializes it, and SelectDefaultItem
 * asks it to select the default item.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.SoilType
{
	internal partial class He7SoilTypeControl : FogParameterControl, IFogParameterControlHelpCode
	{
	    /// <summary>
	    /// The one mediator that the constructor, SelectDefaultItem and OnLoad all configure.
	    /// </summary>
	    private readonly FogParametersListToControlMediator<IHe7SoilType> m_mediator;


	    #region Constructors

	    public He7SoilTypeControl()
		{
			m_mediator = new FogParametersListToControlMediator<IHe7SoilType>();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		    // Must follow InitializeComponent, because before that call the button and list box
		    // fields are still null.
		    m_mediator.ListMediator =new DatasetItemListMediator<IHe7SoilType>
		    {
		        AddButton = btnAdd,
		        DeleteButton = btnDelete,
		        RenameButton = btnRename,
                CopyButton = btnCopy,
		        ItemsList = lbItems,
		        NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7SoilType>
		        {
                    NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
                }
		    };
		    m_mediator.ListMediator.ItemRenamed += ListMediatorOnItemRenamed;

            var itemControlsMediator = new FogDataItemControlMediator<IHe7SoilType>();
		    m_mediator.ItemControlsMediator = itemControlsMediator;
            
            // Each binding pairs a read lambda, which fills the control from the item, with a
            // write lambda, which stores the control's value back into the item.
            itemControlsMediator.BindTextBoxToProperty(txtSoilTypeId,
                (textbox, item) => textbox.Text = item.Name,
                (textbox, item) 
                    =>
                    item.Name = textbox.Text);

            itemControlsMediator.BindTextBoxToProperty(txbComment,
                (textbox, item) => textbox.Text = item.Comment,
                (textbox, item) 
                    =>
                    item.Comment = textbox.Text);

            // Value is an object, and a null Value casts to a null double?, so an empty field
            // clears the property instead of storing zero.
            itemControlsMediator.BindNumericControlToProperty(nmInfiltrationStart,
                (numericControl, item) => numericControl.Value = item.InfiltrationRateStart,
                (numericControl, item)
                    =>
                    item.InfiltrationRateStart = (double?)numericControl.Value);

            itemControlsMediator.BindNumericControlToProperty(nmInfiltrationEnd,
                (numericControl, item) => numericControl.Value = item.InfiltrationRateEnd,
                (numericControl, item)
                    =>
                    item.InfiltrationRateEnd = (double?)numericControl.Value);

            itemControlsMediator.BindNumericControlToProperty(nmInfiltrationSimStart,
                (numericControl, item) => numericControl.Value = item.InfiltrationRateSimStart,
                (numericControl, item)
                    =>
                    item.InfiltrationRateSimStart = (double?)numericControl.Value);

            itemControlsMediator.BindNumericControlToProperty(nmRegenerationConstant,
                (numericControl, item) => numericControl.Value = item.RegenerationConstant,
                (numericControl, item)
                    =>
                    item.RegenerationConstant = (double?)numericControl.Value);

            itemControlsMediator.BindNumericControlToProperty(nmDecayConstant,
                (numericControl, item) => numericControl.Value = item.DecayConstant,
                (numericControl, item)
                    =>
                    item.DecayConstant = (double?)numericControl.Value);
        }

        protected override void SelectDefaultItem()
	    {
	        // DefaultItemId is copied again on each call, so the mediator selects the current
	        // default rather than the one passed in OnLoad.
	        m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
	    }

	    #endregion


        #region Methods

        #region Other Services

        private IFogUniqueIdRowProviderDataset<IHe7SoilType> Dataset
	    {
	        // The cast throws if ParameterSet is not an IHe7SoilTypeParameterSet; from OnLoad,
	        // that exception is caught and shown as an error message.
	        get => ((IHe7SoilTypeParameterSet) ParameterSet).Dataset;
	    }

	    #endregion

	    #endregion


        #region System.Windows.Forms.Control methods

        protected override void OnLoad(EventArgs e)
	    {
	        try
	        {
	            base.OnLoad(e);
	            m_mediator.DefaultItemId = DefaultItemId;
	            // Dataset, DefaultItemId and MaxIdLength must all be set before Initialize, which
	            // uses them to fill the list.
	            m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();
	        }
	        catch (Exception exception)
	        {
	            // Any failure in loading or initializing is shown to the user instead of escaping
	            // the Load event.
	            this.ShowUnknownErrorMessage(exception);
	        }
	    }
	    #endregion


        #region IFogParameterControlHelpCode implementation

        public FogHelpCodes HelpCode 
        { 
            // The fixed help topic for this control.
            get { return FogHelpCodes.ParameterBodentyp; }
        }
        #endregion

    }
}
