/*
 * Checks two HystemExtran 7 pieces: the native object model, and the cross-section area
 * calculator. The first test writes a model database holding one SchachtDO to a temporary file. It
 * then reads the file back through a second model instance. The second test builds a mocked
 * structure whose pipe element has no cross-section type, and expects the area calculation to
 * throw.
 */
using System;
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using Moq;
using Xunit;

namespace FOG.Tests.ExportImport
{
    public class HeNativeExportImportTests
    {
        [Fact]
        public void A_model_database_written_by_the_native_model_reads_back_with_its_manholes()
        {
            // A GUID in "N" format gives each run its own file name, so runs cannot share or clash
            // over a database.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".idbf");
            try
            {
                var written = new He7NativeObjectModel();
                written.New(path);
                written.CreateEntity<SchachtDO>("S1").Deckelhoehe = 101.5;
                // Saving and closing come before the second instance loads, so the read sees the
                // persisted file rather than the open model.
                written.Save();
                written.Close();

                var read = new He7NativeObjectModel();
                read.Load(path, null);

                Assert.Equal(new[] { "S1" }, read.GetAllIdsOfExactType<SchachtDO>());
                Assert.Equal(101.5, read.GetEntity<SchachtDO>("S1").Deckelhoehe);
            }
            finally
            {
                // Runs even when an assertion fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void A_pipe_without_cross_section_type_stops_the_area_calculation()
        {
            // DefaultValue.Mock makes members without a setup return mocks instead of null, so the
            // calculator can navigate the element further.
            var pipe = new Mock<IFogElement> { DefaultValue = DefaultValue.Mock };
            pipe.Setup(e => e.GetNullableRowValue<int>(It.IsAny<IRowBuffer>(), "CrossSectionType")).Returns((int?)null);
            pipe.Setup(e => e.Fields.FindESRIIndex("PipeID")).Returns(2);
            var structure = new Mock<IFogStructure>();
            structure.Setup(s => s["Pipe"]).Returns(pipe.Object);
            var row = new Mock<IRowBuffer>();
            // Index 2 matches the PipeID field index set up above, so the row reports pipe P7 and
            // null everywhere else.
            row.SetupGet(r => r.Value).Returns(new IndexedProperty<int, object>(i => i == 2 ? "P7" : null));

            Assert.Throws<InvalidOperationException>(() => new He7CrossSectionCalculator(structure.Object).GetArea(row.Object));
        }
    }
}
