/*
 * Models a weir as a structure attached to a pipe. The object registers its weir-specific
 * properties and supplies an editor control. The group ties weirs to their parent pipe and builds
 * weir objects either from existing features or from a parent object. After weirs are deleted, the
 * group resets the structure type of the affected entries back to pipe.
 */
using System;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7.Objects;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7
{
    #region Object

    internal sealed class He7WeirObject : He7PipeStructureObject
    {

        #region Constructor

        /// <summary>
        /// Creates an object
        /// </summary>    
        public He7WeirObject(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentGroup, feature, objectGroup, project)
        {
            // Both constructors end in Initialize, so every weir gets the same property set
            // whichever way it is created.
            Initialize();
        }
        /// <summary>
        /// Creates an object
        /// </summary>    
        public He7WeirObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
            : base(parentObject, objectGroup, project)
        {
            Initialize();
        }

        #endregion

        #region Methods

        /// <summary>Instantiate properties of this object</summary>
        protected override void Initialize()
        {
            // WeirID is a secondary key matched against PipeID of the Pipe group, so a weir is
            // identified through its pipe's key.
            AddProperty(new SecondaryKeyProperty("WeirID", FogObjectPropertyType.Integer, "Pipe", "PipeID"));

            AddProperty(new InternalProperty("Type", FogObjectPropertyType.Domain));
            AddProperty(new InternalProperty("CrestLevel", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Width", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("OpeningHeight", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("Coefficient", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("NoReturnFlow", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("Movable", FogObjectPropertyType.Boolean));
            AddProperty(new InternalProperty("StartLevel", FogObjectPropertyType.Double));
            AddProperty(new InternalProperty("OperationVelocity", FogObjectPropertyType.Double));

            // The weir properties are added before base.Initialize and InitReplacingNulls run, so
            // both calls already see them.
            base.Initialize();
            InitReplacingNulls();
        }

        /// <summary>Instantiate a object control for this object</summary>
        protected override IFogObjectControl InstantiateControl()
        {
            return new He7WeirControl(this, Group.GroupName, Group.GroupFactory);
        }

        public override IFogValidationResult ValidateValue(string sName, object value, IFOGValuesDictionary additionalValues)
        {
            // Only the property name and value reach the live-warning validator; additionalValues
            // is not passed on.
            return Structure.Validators.ValidateForLiveWarning(this, sName, value);
        }

        #endregion
    }

    #endregion
    
    #region Group

    internal sealed class He7WeirObjectGroup : He7ObjectGroup
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public He7WeirObjectGroup(IFogProject project, IFogObjectGroupFactory groupFactory)
        {
            // WeirID is given as both key field arguments.
            Init(project, groupFactory, this, "Weir", Resources.WEIR_GROUP_NAME, Resources.WEIR_EDITOR_TITLE, "WeirID", "WeirID");
            
            //Parent
            ParentGroupName = "Pipe";
            CanSimpleCreate = true;
            // Direct creation is allowed, but the object count is capped at one.
            MaxCountObjects = 1;

            //Associated
            m_associatedGroupNames.Add("Weir");
            // Type A association maps WeirID to the pipe's PipeID, and the geometry link treats a
            // weir as linked when it equals the pipe's start or end.
            AddAssociatedGroup("Pipe", "WeirID", "PipeID", fogGroupAssociationType.A);
            LinkGeometry("Pipe", fogGeometricallyLinkType.StartOrEndEquals);
        }

        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            base.OnAfterDelete(objectNamesToDelete);

            // Runs after the base deletion, with the same name list, to set the structure type
            // back to pipe.
            SetStructureTypeToPipe(objectNamesToDelete);
        }

        protected override IFogObject CreateObjectAsExisting(string parentGroup, IFeature feature, IFogObjectGroup objectGroup, IFogProject project)
        {
            // The objectGroup and project arguments are ignored; this group and m_project are used
            // instead.
            return new He7WeirObject(parentGroup, feature, this, m_project);
        }

        protected override IFogObject CreateNewDependentObject(IFogObject parentObject, IFogObjectGroup objectGroup, IFogProject project)
        {
            return new He7WeirObject(parentObject, this, m_project);
        }
    }
    #endregion
}
