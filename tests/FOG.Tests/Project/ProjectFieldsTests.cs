/*
 * Tests a field-dependent prefix rule. The rule rewrites the Remark field through a synonym
 * dictionary, but only when the Street field (the master) has a value the rule covers. Each case
 * writes Street and Remark into a feature buffer, runs the manager over it and reads Remark back.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.DataTransfer.PrefixManagement;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Project
{
    public class ProjectFieldsTests
    {
        [Fact]
        public void A_field_dependent_rule_maps_by_the_master_value_and_leaves_a_row_whose_master_value_it_does_not_cover()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement manholes = fixture.Structure["Manhole"];
                var synonyms = new FOGStringSynonymDictionary<string>(true);
                synonyms.Add("old", "new");
                // The plain synonym rule list is empty, so any change to Remark can come only from
                // the field-dependent rule.
                var manager = new FieldDependentPrefixManager(new List<SynonymRule>(), new List<FieldDependentSynonymRule>
                {
                    new FieldDependentSynonymRule("Remark", "Street", new[] { new DependencyRule("Main", synonyms) })
                });

                // Each call creates a fresh buffer, so every case starts with Remark "old".
                // Reusing one buffer would carry a rewritten "new" into the next case.
                string Remark(string street)
                {
                    IFeatureBuffer buffer = manholes.ESRIFeatureClass.CreateFeatureBuffer();
                    manholes.SetRowValue(buffer, "Street", street);
                    manholes.SetRowValue(buffer, "Remark", "old");
                    manager.ProcessElement(manholes, buffer, "P");
                    return manholes.GetRowValue<string>(buffer, "Remark");
                }

                Assert.Equal("new", Remark("Main"));
                // With Street "Side" no dependency rule applies, so "old" stays.
                Assert.Equal("old", Remark("Side"));
                // A null master value must neither match "Main" nor throw, so Remark stays "old".
                Assert.Equal("old", Remark(null));
            }
        }
    }
}
