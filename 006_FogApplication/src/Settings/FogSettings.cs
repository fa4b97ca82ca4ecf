/*
 * Base for option pages, their settings data and the attribute that binds a data property to a
 * stored user setting. FogSettings forms a tree: AddSubSettings collects children, Apply runs them
 * in priority order, and DisposeControls tears down their controls. Data moves both ways by
 * reflection over properties marked with UserSettingDescriptionProperty. InitializeSettings and
 * StoreSettings exchange values with the current user's configuration, while
 * InitializeObjectFromProperties and FillProperty exchange them as invariant-culture strings with
 * an IFOGArrayProperty. FogSettingsSetData supplies resource-based defaults and tracks whether any
 * value changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace Fog.Application.Settings
{
    public class FogSettings : IFogSettings
    {
        #region Constructor & Initialization

        public FogSettings(IBelnoTra extension)
        {
            if (extension == null)
                throw new ArgumentNullException(nameof(extension));
            
            Extension = extension;
            // The repository is captured now; later user lookups go through its configuration
            // manager's CurrentUser.
            m_projectRepository = extension.ProjectRepository;
            // Every setting starts at the default priority, which Apply treats as unordered.
            ApplyingPriority = DEFAULT_APPLYING_PRIORITY;
        }

        protected IBelnoTra Extension { get; private set; }

        #endregion

        #region Updating

        /// <summary>
        /// Applies these settings.
        /// </summary>
        public virtual void Apply()
        {
            if (!HasSubSettings) 
                return;

            // Sorting only happens if some child has a non-default priority; OrderBy is stable, so
            // equal priorities keep insertion order, e.g. priorities -1, 2, 0 run as -1, 0, 2.
            IEnumerable<IFogSettings> orderedSettings = (HasApplyingPriorities()) 
                ? SubSettings.OrderBy(setting => setting.ApplyingPriority) 
                : SubSettings;

            foreach (IFogSettings settings in orderedSettings)
                settings.Apply();
        }

        private bool HasApplyingPriorities()
        {
            return SubSettings.Any(setting => setting.ApplyingPriority != DEFAULT_APPLYING_PRIORITY);
        }

        /// <summary>
        /// Returns if settings can be changed
        /// </summary>
        public virtual bool CanModifySettings()
        {
            return true;
        }

        /// <summary>
        /// Returns Setting Control
        /// </summary>
        public Control Control
        {
            get
            {
                // Created lazily, and created again when the previous control was disposed, e.g.
                // after DisposeControls.
                if (m_settingsControl == null 
                    || m_settingsControl.IsDisposed)
                    m_settingsControl = CreateControl();

                if (m_settingsControl != null)
                {
                    // Initialize and the Enabled state are refreshed on every read, not only on
                    // creation, so repeated reads re-run Initialize.
                    Initialize();
                    m_settingsControl.Enabled = CanModifySettings();
                }
                return m_settingsControl; 
            }
        }

        /// <summary>
        /// Name of property section
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Node name displayed within the options tree.
        /// </summary>
        public virtual string DisplayName
        {
            // The base type has no display name; reading it throws NotImplementedException unless
            // a derived type overrides it, as LocalisationSettings does.
            get { throw new NotImplementedException(); }
        }

        #region SubSettings

        /// <summary>
        /// Are there sub settings.
        /// </summary>
        public bool HasSubSettings
        {
            get
            {
                // False both when no child was ever added and when the list is empty.
                return m_subSettings != null && m_subSettings.Count > 0;
            }
        }

        /// <summary>
        /// Gets sub settings..
        /// </summary>
        public IEnumerable<IFogSettings> SubSettings
        {
            get
            {
                // Null until AddSubSettings is first called, so callers check HasSubSettings
                // before enumerating.
                return m_subSettings;
            }
        }

        /// <summary>
        /// Initializes the property.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Gets or sets the priority used when applying the settings within the container IFogSettings object.
        /// The priorities are set on creation, equal to the order of creation.
        /// The lower the value is, the higher the priority is.
        /// </summary>
        public int ApplyingPriority { get; set; }

        #endregion
        #endregion

        #region Settings Initialization

        protected void InitializeSettings(FogSettingsSetData settingsData)
        {
            InitializeSettings(settingsData, data => { });
        }

        protected void InitializeSettings(FogSettingsSetData settingsData, 
            InitializeCustomSettings customSteps)
        {
            // Read the data from the UserSettings configuration file
            IFogUser currentUser = m_projectRepository.ConfigurationManager.CurrentUser;

            // Use the public properties of the settings data object labeled with "UserSettingDescriptionProperty" attribute
            foreach (PropertyInfo info in settingsData.GetType().GetProperties())
            {
                // Only the first matching attribute is used; properties without it are skipped.
                object[] customAttributes = info.GetCustomAttributes(typeof(UserSettingDescriptionProperty), false);
                if (customAttributes == null || customAttributes.Length == 0) 
                    continue;

                var attribute = (UserSettingDescriptionProperty)customAttributes[0];
                // With ResourceBasedDefault, the string form of DefaultValue is a resource name
                // and the looked-up resource becomes the default, so DefaultValue must then be
                // non-null; otherwise DefaultValue itself is the default.
                var defaultValue = attribute.ResourceBasedDefault
                    ? settingsData.GetFromResource(attribute.DefaultValue.ToString())
                    : attribute.DefaultValue;

                // The user value stored under TaskID and PropertyName, or else the default, is
                // written into the property through reflection.
                info.SetValue(settingsData, currentUser.GetValue(
                    attribute.TaskID, attribute.PropertyName, defaultValue), null);
            }

            // Runs after all marked properties are loaded, so custom steps see the user's values.
            customSteps(settingsData);
        }

        /// <summary>
        /// Each public property marked with UserSettingDescriptionProperty is written to the
        /// current user's values, the counterpart of InitializeSettings; the user's settings are
        /// then saved.
        /// </summary>
        protected void StoreSettings(FogSettingsSetData settingsData)
        {
            IFogUser currentUser = m_projectRepository.ConfigurationManager.CurrentUser;
            foreach (PropertyInfo info in settingsData.GetType().GetProperties())
            {
                object[] customAttributes = info.GetCustomAttributes(typeof(UserSettingDescriptionProperty), false);
                if (customAttributes == null || customAttributes.Length == 0)
                    continue;

                var attribute = (UserSettingDescriptionProperty)customAttributes[0];
                currentUser.SetValue(attribute.TaskID, attribute.PropertyName, info.GetValue(settingsData, null));
            }
            // Saved once after all values are set, not per property.
            currentUser.SaveSettings();
        }
        #endregion

        #region Serialization

        public virtual void InitializeFromProperties(IFOGArrayProperty arrayProperty)
        {
            InitializeObjectFromProperties(this, arrayProperty);
        }

        protected void InitializeObjectFromProperties(
            object objToSet, IFOGArrayProperty extracteeProperty)
        {
            // Null input or an empty set of simple properties leaves the object unchanged.
            if (extracteeProperty is null)
                return;

            IFOGSimpleProperties simpleProperties = extracteeProperty.SimpleProperties;
            if (simpleProperties.Count == 0)
                return;

            // enumarate of properties which can been overwritten
            var propInfos = from property in objToSet.GetType().GetProperties(
                        BindingFlags.Public | BindingFlags.Instance).Cast<PropertyInfo>()
                    where property.CanWrite
                          && property.IsDefined(typeof(UserSettingDescriptionProperty), false)
                    select new
                    {
                        property,
                        simpleProperty = simpleProperties.GetPropertyByName(property.Name)
                    };
            
            // Marked writable properties with no simple property of the same name keep their
            // current value.
            var extratedInfos = from a in propInfos
                                where a.simpleProperty != null
                                select new { a.property, a.simpleProperty };

            //Set the value of the extracted information
            foreach (var pValue in extratedInfos)
            {
                string stringValue = pValue.simpleProperty.Value;
                var propertyType = pValue.property.PropertyType;
                object valueToSet = null;

                // A nullable type with an empty value is set to null
                if (!propertyType.IsGenericType 
                    || propertyType.GetGenericTypeDefinition() != typeof(Nullable<>)
                    || !String.IsNullOrEmpty(stringValue))
                {
                    var converter = TypeDescriptor.GetConverter(propertyType);
                    if (converter != null)
                        valueToSet = converter
                            .ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, stringValue);
                    else
                        valueToSet = Convert.ToString(stringValue, System.Globalization.CultureInfo.InvariantCulture);
                }
                
                pValue.property.SetValue(objToSet, valueToSet, null);
            }
        }

        /// <summary>
        /// Sets object properties from pool properties.
        /// </summary>
        public virtual void WriteToProperties(IFOGArrayProperty arrayProperty)
        {
            FillProperty(this, arrayProperty);
        }

        /// <summary>
        /// Sets pool properties from object properties.
        /// </summary>
        protected void FillProperty(object objToSerialize, IFOGArrayProperty arrayProperty)
        {
            // Readable public instance properties with the attribute each become one simple
            // property added to arrayProperty.SimpleProperties.
            foreach (PropertyInfo info in 
                objToSerialize.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property =>
                    property.CanRead
                    && property.IsDefined(typeof (UserSettingDescriptionProperty), false)))
            {
                var type = info.PropertyType;

                // We must obtain the type name via Name property not via ToString method (compiler error)
                var simpProperty = new FogSimpleProperty
                                       {
                                           Name = info.Name,
                                           Type = type.Name
                                       };
                
                object propertyValue = info.GetValue(objToSerialize, null);

                // Fix for a nullable type
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    simpProperty.Type = Nullable.GetUnderlyingType(type).Name;

                // Values are written with the invariant culture, the same culture
                // InitializeObjectFromProperties parses with.
                var converter = TypeDescriptor.GetConverter(type);
                if (converter != null)
                    simpProperty.Value = converter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, propertyValue);
                else
                    simpProperty.Value = Convert.ToString(propertyValue, System.Globalization.CultureInfo.InvariantCulture);

                arrayProperty.SimpleProperties.AddProperty(simpProperty);
            }
        }

        #endregion

        /// <summary>
        /// Creates property page control.
        /// </summary>
        /// <returns></returns>
        protected virtual Control CreateControl()
        {
            // Fallback page for settings that define no control of their own.
            return new Label
                       {
                           AutoSize = true,
                           Text = "There is no property page."
                       };
        }

        /// <summary>
        /// Adds the sub settings.
        /// </summary>
        protected void AddSubSettings(IFogSettings settings)
        {
            // Null children are rejected; the same instance can be added more than once and is
            // then applied twice.
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));
            if (m_subSettings == null)
                m_subSettings = new List<IFogSettings>();

            m_subSettings.Add(settings);
        }

        public virtual void DisposeControls()
        {
            if (HasSubSettings)
            {
                // Children are disposed before this node's own control.
                foreach (var fogSettings in SubSettings)
                    fogSettings.DisposeControls();
            }

            // The field is kept, so the next Control read creates a new control because IsDisposed
            // is true.
            if (m_settingsControl != null && !m_settingsControl.IsDisposed)
                m_settingsControl.Dispose();
        }

        /// <summary>
        /// Shared default priority; any other value switches Apply to sorted order.
        /// </summary>
        private const int DEFAULT_APPLYING_PRIORITY = -1;
        private List<IFogSettings> m_subSettings;
        protected Control m_settingsControl;
        protected IFogProjectRepository m_projectRepository;
        protected delegate void StoreCustomSettings(FogSettingsSetData settingsData);
        protected delegate void InitializeCustomSettings(FogSettingsSetData settingsData);
    }

    public class FogSettingsSetData
    {
        protected System.Resources.ResourceManager m_resourceManager;

        public FogSettingsSetData()
        {
            // Resources default to the FOG.Common resource manager; derived data classes may
            // replace it.
            m_resourceManager = Resources.ResourceManager;
        }

        public object GetFromResource(string name)
        {
            // Looks up by name in Resources.Culture, so the default follows that culture.
            return m_resourceManager.GetObject(name, Resources.Culture);
        }

        /// <summary>
        /// True once a property changed its value through CheckIfUpdated.
        /// </summary>
        public bool IsUpdated { get; set; }

        /// <summary>
        /// Marks the data as updated when a property gets a value other than the one it holds.
        /// </summary>
        protected void CheckIfUpdated(object oldValue, object newValue)
        {
            // Uses object.Equals, so two nulls count as equal and boxed values compare by value.
            if (!Equals(oldValue, newValue))
            {
                IsUpdated = true;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class UserSettingDescriptionProperty : Attribute
    {
        /// <summary>
        /// Task and property names default to empty strings, and DefaultValue stays null unless set
        /// where the attribute is applied.
        /// </summary>
        public UserSettingDescriptionProperty()
        {
            TaskID = string.Empty;
            PropertyName = string.Empty;
            ResourceBasedDefault = false;
        }
        public object DefaultValue { get; set; }
        public string TaskID { get; set; }
        public string PropertyName { get; set; }
        public bool ResourceBasedDefault { get; set; }
    }
}
