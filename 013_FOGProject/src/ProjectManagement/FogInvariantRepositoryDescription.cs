/*
 * Supplies fixed folder and file names for laying out a project repository, plus a formatted local
 * timestamp. All the names are assigned once in the constructor and are read-only from outside.
 * XmlIgnore keeps them out of XmlSerializer's output and input.
 */
using System;
using System.Xml.Serialization;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
	public class FogInvariantRepositoryDescription : IFogInvariantRepositoryDescription
	{
		/// <summary>
		/// Same name that FogGlobalProperties reads from the registry instead of from global.xml.
		/// </summary>
		public const string FOG_INSTALL_PATH_VALUE_NAME = "Install path";
		/// <summary>
		/// There are two spaces between the date part and the time part. MM is the month, mm the
		/// minutes, and HH a 24-hour clock.
		/// </summary>
		private const string DATETIME_STRING_FORMAT = "yyyy-MM-dd  HH:mm:ss";

		[XmlIgnore]
		public string UntitledMxdFileName { get; private set; }
        [XmlIgnore]
        public string MetadataXmlFileName { get; private set; }

        [XmlIgnore]
		public string TemplatesFolderName { get; private set; }
		[XmlIgnore]
		public string TemplatesUnknownFolderName { get; private set; }

		[XmlIgnore]
		public string DefaultCoordinateSystemDirectoryName { get; private set; }
		[XmlIgnore]
		public string TemplatesModelFolderName { get; private set; }
		[XmlIgnore]
		public string TemplatesSiteFolderName { get; private set; }

		[XmlIgnore]
		public string GdbModelFolderName { get; private set; }
		[XmlIgnore]
		public string GdbSiteFolderName { get; private set; }

		[XmlIgnore]
		public string ComputationCatalogueFolderName { get; private set; }
		[XmlIgnore]
		public string TimeSeriesCatalogueFolderName { get; private set; }
        [XmlIgnore]
        public string ModelCatalogueFolderName { get; private set; }
        [XmlIgnore]
        public string SiteCatalogueFolderName { get; private set; }
        [XmlIgnore]
        public string DefaultOptionalFolderName { get; private set; }
        [XmlIgnore]
        public string DefaultRasterFolderName { get; private set; }
        [XmlIgnore]
        public string DefaultUrbanFolderName { get; private set; }
        [XmlIgnore]
        public string DiaryTxtFilename { get; private set; }
        [XmlIgnore]
		public string DefaultUserSettingsFolderName { get; private set; }
		[XmlIgnore]
		public string TemplateUserSettingsFileName { get; private set; }
		[XmlIgnore]
		public string ApplicationTasksFileName { get; private set; }
		[XmlIgnore]
		public string CalibrationCatalogueName { get; private set; }

		/// <summary>
		/// The only place these names are set, since every setter is private, so an instance never
		/// changes once built. The ".gdb" suffix is part of the folder names, and the site
		/// geodatabase folder is "Urban.gdb" while the site template folder is "Site".
		/// </summary>
		public FogInvariantRepositoryDescription()
		{
			// Platform agnostic
			this.TemplatesSiteFolderName = "Site";
			this.DefaultCoordinateSystemDirectoryName = "WGS";
			this.ApplicationTasksFileName = "tasks.xml";
			this.TemplateUserSettingsFileName = "UserSettings.xml";
			this.DefaultUserSettingsFolderName = "User settings";
            this.DiaryTxtFilename = "diary.txt";
			this.DefaultUrbanFolderName = "Urban";
			this.DefaultRasterFolderName = "Terrain";
            this.DefaultOptionalFolderName = "Optional";
            this.SiteCatalogueFolderName = "Sites";
            this.ModelCatalogueFolderName = "Models";
			this.TimeSeriesCatalogueFolderName = "TimeSeries";
            this.TemplatesModelFolderName = "Model";
			this.GdbModelFolderName = "Model.gdb";
			this.GdbSiteFolderName = "Urban.gdb";
			this.ComputationCatalogueFolderName = "Computations";
            this.TemplatesUnknownFolderName = "Unknown";
            this.TemplatesFolderName = "Templates";
            this.UntitledMxdFileName = "untitled.mxd";
            this.MetadataXmlFileName = "metadata.xml";
		    this.CalibrationCatalogueName = "Calibration";
		}

		/// <summary>
		/// Uses local time, not UTC. The ':' in the format is the culture's time separator, so the
		/// current culture can affect the result.
		/// </summary>
		public string GetTimeString()
		{
			return DateTime.Now.ToString(DATETIME_STRING_FORMAT);
		}
	}
}
