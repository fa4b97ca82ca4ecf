/*
 * Tests two validators that check the manhole IDs at pipe ends against a scratch geodatabase.
 * NetworkFixture builds that geodatabase with a point layer of manholes and a polyline layer of
 * pipes, and puts them behind mocked structure and project objects. Each test adds rows through
 * the fixture and builds a validator from the project or the structure. It then runs a whole-layer
 * check with a mocked progress bar, or checks a single edited field value. Rows are stored without
 * geometry, since only the attribute values take part.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Validation.Layers;
using Moq;
using Xunit;

namespace FOG.Tests.Project
{
    public class PipeManholeReferenceValidatorsTests
    {
        [Fact]
        public void Pipe_layer_check_shows_the_pipes_with_an_empty_or_unknown_manhole_end()
        {
            var model = new NetworkFixture();
            model.AddManholes("M1", "M2");
            model.AddPipe("M1", "M2");
            // M9 is not among the stored manholes, so this pipe has an unknown end.
            model.AddPipe("M1", "M9");
            // A null end is stored as an empty field value; it is the second invalid pipe.
            model.AddPipe("M2", null);
            var validator = new FogPipeMissingManholesValidator(model.Project);
            var layer = new FeatureLayerClass();

            ILayerValidationResult result = validator.ValidateLayer(layer, new Mock<IFogProgressBar>().Object);

            Assert.True(result.AbleToValidate);
            // Of the three pipes, only M1 to M2 has two known ends, so M1 to M9 and M2 to null
            // give the count of 2.
            Assert.Equal(2, result.InvalidItemsCount);
            // The check fills the layer it is given with the pipe feature class of the "Pipe"
            // element.
            Assert.Same(model.Pipes, layer.FeatureClass);
        }

        [Fact]
        public void Editing_a_pipe_end_to_an_unknown_manhole_warns_and_to_a_known_one_passes()
        {
            var model = new NetworkFixture();
            model.AddManholes("M1");
            var validator = new FogPipeMissingManholesValidator(model.Project);

            Assert.True(validator.CanValidateElementField("Pipe", "ToManholeID"));
            // No object is passed; the field name and the new value decide the result, here a
            // warning for the unknown M9.
            IFogValidationResult warning = validator.ValidateObject(null, "ToManholeID", "M9");
            Assert.Equal(FogValidationResultTypes.Warning, warning.ValidationResultType);
            // A null result means the value passed, because M1 is a stored manhole.
            Assert.Null(validator.ValidateObject(null, "ToManholeID", "M1"));
        }

        [Fact]
        public void Manhole_layer_check_shows_the_manholes_no_pipe_starts_or_ends_at()
        {
            var model = new NetworkFixture();
            model.AddManholes("M1", "M2", "M3");
            // M1 and M2 are the ends of the one pipe and M3 is left over, so one manhole is
            // invalid.
            model.AddPipe("M1", "M2");
            var validator = new FogManholesMissingPipesValidator(model.Structure);
            var layer = new FeatureLayerClass();

            ILayerValidationResult result = validator.ValidateLayer(layer, new Mock<IFogProgressBar>().Object);

            Assert.Equal(1, result.InvalidItemsCount);
            Assert.Same(model.Manholes, layer.FeatureClass);
        }
    }

    /// <summary>A manhole and a pipe layer of a scratch workspace behind a structure.</summary>
    internal sealed class NetworkFixture
    {
        /// <summary>
        /// DefaultValue.Mock makes every member that is not set up return a further mock instead of
        /// null, so the validators can walk the structure without null checks failing.
        /// </summary>
        private readonly Mock<IFogStructure> m_structure = new Mock<IFogStructure> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IFogProject> m_project = new Mock<IFogProject> { DefaultValue = DefaultValue.Mock };

        public NetworkFixture()
        {
            // Both layers live in one temporary scratch workspace, made fresh for each fixture.
            IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();
            ISpatialReference spatialReference = new UnknownCoordinateSystemClass();
            // Manholes carry one string ID field of length 50, the value the pipe ends refer to.
            Manholes = GdbUtils.CreateFeatureClass(workspace, "Manhole", esriGeometryType.esriGeometryPoint, spatialReference,
                new List<IField> { GdbUtils.CreateField("ManholeID", "ManholeID", esriFieldType.esriFieldTypeString, 50) });
            Pipes = GdbUtils.CreateFeatureClass(workspace, "Pipe", esriGeometryType.esriGeometryPolyline, spatialReference,
                new List<IField>
                {
                    GdbUtils.CreateField("FromManholeID", "FromManholeID", esriFieldType.esriFieldTypeString, 50),
                    GdbUtils.CreateField("ToManholeID", "ToManholeID", esriFieldType.esriFieldTypeString, 50),
                    GdbUtils.CreateField("StructureType", "StructureType", esriFieldType.esriFieldTypeSmallInteger, 2),
                    GdbUtils.CreateField("FromLevel", "FromLevel", esriFieldType.esriFieldTypeDouble, 8),
                    GdbUtils.CreateField("ToLevel", "ToLevel", esriFieldType.esriFieldTypeDouble, 8)
                });
            // Each layer is registered under the name the structure's indexer returns it for; the
            // tests use "Pipe" as the element name.
            AddElement("Manhole", Manholes);
            AddElement("Pipe", Pipes);
            // The project hands out the same structure mock, so validators built from the project
            // or from the structure see the same layers.
            m_project.SetupGet(p => p.Structure).Returns(m_structure.Object);
        }

        public IFeatureClass Manholes { get; }
        public IFeatureClass Pipes { get; }
        public IFogStructure Structure => m_structure.Object;
        public IFogProject Project => m_project.Object;

        public void AddManholes(params string[] ids)
        {
            foreach (string id in ids)
            {
                IFeature manhole = Manholes.CreateFeature();
                // FindField gives the column index that set_Value needs.
                manhole.set_Value(Manholes.FindField("ManholeID"), id);
                manhole.Store();
            }
        }

        /// <summary>
        /// The optional values default to null, so AddPipe stores null in those fields unless a
        /// caller gives a value.
        /// </summary>
        public void AddPipe(string from, string to, short? structureType = null, double? fromLevel = null, double? toLevel = null)
        {
            IFeature pipe = Pipes.CreateFeature();
            pipe.set_Value(Pipes.FindField("FromManholeID"), from);
            pipe.set_Value(Pipes.FindField("ToManholeID"), to);
            pipe.set_Value(Pipes.FindField("StructureType"), structureType);
            pipe.set_Value(Pipes.FindField("FromLevel"), fromLevel);
            pipe.set_Value(Pipes.FindField("ToLevel"), toLevel);
            pipe.Store();
        }

        private void AddElement(string name, IFeatureClass featureClass)
        {
            var element = new Mock<IFogElement> { DefaultValue = DefaultValue.Mock };
            element.SetupGet(e => e.InternalName).Returns(name);
            element.SetupGet(e => e.ESRIFeatureClass).Returns(featureClass);
            // In ArcObjects a feature class is also a table, so the same object serves both
            // properties.
            element.SetupGet(e => e.ESRITable).Returns((ITable)featureClass);
            // The element's fields are one object, read through the element and the data set.
            var fields = new Mock<IFogFields>();
            // Logical field names map to themselves, because the fixture uses the geodatabase
            // names directly.
            fields.Setup(f => f.FindESRIName(It.IsAny<string>())).Returns<string>(field => field);
            // Index lookups go to the feature class's own FindField, which returns -1 for a name
            // the class lacks.
            fields.Setup(f => f.FindESRIIndex(It.IsAny<string>())).Returns<string>(featureClass.FindField);
            element.SetupGet(e => e.Fields).Returns(fields.Object);
            // As adds the IFogDataLayerSet interface to the same mock, so casting the element to
            // it succeeds and returns the same fields object.
            element.As<IFogDataLayerSet>().SetupGet(e => e.Fields).Returns(fields.Object);
            m_structure.Setup(s => s[name]).Returns(element.Object);
        }
    }
}
