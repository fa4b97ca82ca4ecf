/*
 * Checks the application that FogApplicationFactory creates: its type, version and program-data
 * subfolder, the result its update settings page reports after a search, the unpacking of a zipped
 * model template, and the localisation page's handling of a language that isn't offered. Each test
 * calls CreateApplication. Because the factory hands back one shared instance, the tests share
 * that object's state, such as its selected culture.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Resources;
using System.Windows.Forms;
using Fog.Application;
using Fog.Application.Settings.Localisation;
using FOG.Interfaces;
using Xunit;
using BareExtension = FOG.Tests.Application.SettingsTests.BareExtension;

namespace FOG.Tests.Application
{
    public class EvdaniaApplicationTests
    {
        [Fact]
        public void FactoryFindsTheEvdaniaApplication()
        {
            IFogApplication application = new FogApplicationFactory().CreateApplication();

            Assert.Equal("Fog.Evdania.Application.FogEvdaniaApplication", application.GetType().FullName);
            // A second factory still returns the identical object, so the application is one
            // shared instance whichever factory asks for it.
            Assert.Same(application, new FogApplicationFactory().CreateApplication());
            Assert.Equal("7.4", application.Version.MainApplicationReleaseVersionName);
            Assert.Equal("evdania\\FOG\\7.4", application.Description.CommonProgramDataSubpath);
        }

        [Fact]
        public void UpdateSettingsPageReportsTheSearchResult()
        {
            IFogApplication application = new FogApplicationFactory().CreateApplication();
            var settings = new List<IFogSettings>();
            // The filter fills the empty list. With a BareExtension, whose members other than the
            // application return null, exactly one settings object, the update page, is expected.
            application.SettingsFilter.FilterProjectSettings(settings, new BareExtension(), null);

            IFogSettings updateSettings = Assert.Single(settings);
            Control page = updateSettings.Control;
            // Controls are found by name, so renaming btnSearchNow or lblResult on the page breaks
            // this test.
            var searchButton = (Button)page.Controls["btnSearchNow"];
            searchButton.PerformClick();

            // No update hub is installed here, so the search can't succeed.
            var texts = new ResourceManager("Fog.Evdania.Application.Properties.Resources", application.GetType().Assembly);
            // The expected text is read from the application assembly's own resources under the
            // current UI culture, so the check holds in whichever language is active.
            Assert.Equal(texts.GetString("UPDATER_SEARCH_NOT_SUCCESSFUL"), page.Controls["lblResult"].Text);
            updateSettings.DisposeControls();
        }

        [Fact]
        public void TemplateExtractionUnpacksTheInstalledModelTemplateOfAnOfferedLanguage()
        {
            IFogApplication application = new FogApplicationFactory().CreateApplication();
            // The template folder is installed (the host stand-in plays the installer); a language folder is added here.
            ArcMap.HostInstallation.InstallApplicationData(ArcMap.Host.OwnFolder);
            // The path is the machine-wide program-data folder, then the subpath checked in the
            // first test, then Templates\HystemExtran7\de.
            string language = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "evdania", "FOG", "7.4", "Templates", "HystemExtran7", "de");
            string model = System.IO.Path.Combine(language, "WGS", "Model");
            System.IO.Directory.CreateDirectory(model);
            try
            {
                // The archive holds one entry named gdb with the text template. After extraction
                // it must appear as Model.gdb\gdb beside the zip.
                using (ZipArchive zip = ZipFile.Open(System.IO.Path.Combine(model, "Model.gdb.zip"), ZipArchiveMode.Create))
                using (var writer = new System.IO.StreamWriter(zip.CreateEntry("gdb").Open()))
                    writer.Write("template");

                ((FogAbstractApplication)application).TemplateExtractor.ExtractTemplateIfNotExisting();

                // Model.gdb did not exist before this call, so the extractor had to unpack it.
                Assert.Equal("template", System.IO.File.ReadAllText(System.IO.Path.Combine(model, "Model.gdb", "gdb")));
            }
            finally
            {
                // Deleting the whole de folder removes both the zip and the unpacked Model.gdb, so
                // a later run starts without them.
                System.IO.Directory.Delete(language, true);
            }
        }

        [Fact]
        public void LocalisationPageKeepsAnOfferedLanguage()
        {
            IFogApplication application = new FogApplicationFactory().CreateApplication();
            // The settings are given the shared application, whose culture they read and change.
            var settings = new LocalisationSettings(new BareExtension { FogApplication = application });

            using (var dialog = new Form())
            {
                Control page = settings.Control;
                dialog.Controls.Add(page);
                var control = (LocaliationsSettingsControl)page;
                // The page starts on de.
                Assert.Equal("de", control.CultureName);

                // A language the licence doesn't offer can't be chosen.
                control.CultureName = "zh-CHS";
                // Applying the refused zh-CHS must leave both the settings and the application on
                // de, as the asserts after the form is disposed show.
                settings.Apply();
            }

            Assert.Equal("de", settings.CultureName);
            Assert.Equal("de", application.SelectedCulture.Name);
        }
    }
}
