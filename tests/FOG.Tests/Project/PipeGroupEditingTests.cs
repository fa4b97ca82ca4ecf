/*
 * Checks the roughness warning of the HE7 pipe group editing. The type is loaded by name and
 * created through reflection, and it is given a mocked structure whose field indices are fixed.
 * The test then runs the Roughness calculation on one edited object and reads any warning from a
 * dictionary put in through reflection.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.Objects.GroupEditing;
using Moq;
using Xunit;

namespace FOG.Tests.Project
{
    public class PipeGroupEditingTests
    {
        /// <summary>
        /// The two indices are arbitrary. They only have to match what the mocked FindESRIIndex
        /// returns.
        /// </summary>
        private const int RoughnessTypeIndex = 3;
        private const int RoughnessIndex = 4;

        // Roughness type 1 is Kb (warns at or below 0.1), 2 is Kst (warns at or below 10); an unset
        // type is the standard law, which is never checked.
        [Theory]
        [InlineData((short)1, 0.05, true)]
        [InlineData((short)1, 0.5, false)]
        [InlineData((short)2, 10.0, true)]
        [InlineData(null, 0.01, false)]
        public void Group_edited_roughness_warns_only_for_low_values_of_its_own_law(short? roughnessType, double roughness, bool warns)
        {
            // DefaultValue.Mock makes unset chained members return mocks, so deep calls such as
            // Fields.FindESRIIndex can be set up.
            var element = new Mock<IFogElement> { DefaultValue = DefaultValue.Mock };
            element.Setup(e => e.Fields.FindESRIIndex("RoughnessType")).Returns(RoughnessTypeIndex);
            element.Setup(e => e.Fields.FindESRIIndex("Roughness")).Returns(RoughnessIndex);
            var structure = new Mock<IFogStructure> { DefaultValue = DefaultValue.Mock };
            // Every element name asked of the structure resolves to the same mocked element.
            structure.Setup(s => s.ObjectGroupFactory.Project.Structure[It.IsAny<string>()]).Returns(element.Object);

            // The pipe group editing type is not public. It is found by name, with throwOnError
            // true, and built with its non-public constructor.
            Type editingType = typeof(He7StructureConstants).Assembly.GetType("FOG.Project.HystemExtran7.Objects.Pipe.He7PipeGroupEditing", true);
            var editing = (FogObjectGroupEditing)Activator.CreateInstance(editingType, true);
            editing.Structure = structure.Object;
            editing.GroupName = "Pipe";
            var warnings = new Dictionary<string, string>();
            // The warnings dictionary is set through reflection so that the test can read which
            // fields were warned about.
            editingType.GetProperty("OptionalWarningMessages").SetValue(editing, warnings);

            var pipe = new FogGroupEditedObject(new Mock<IRowBuffer>().Object, element.Object);
            pipe[RoughnessTypeIndex] = roughnessType;
            pipe[RoughnessIndex] = roughness;

            // PerformCalculation returns nothing in every case, so a low roughness only adds a
            // warning and never an error.
            Assert.Empty(editing.PerformCalculation("Roughness", pipe));
            Assert.Equal(warns, warnings.ContainsKey("Roughness"));
        }
    }
}
