/*
 * Checks that the catchment jobs refuse to start on wrong input, with FogValidationException or
 * NotApplicableDataException. The cases are a selected catchment whose storm inlet is empty or
 * names no existing pipe, no catchment selection at all, and division parameters that lack a site
 * area layer or name a division layer the rule refuses. Each test builds a fresh He7ProjectFixture
 * and disposes it at the end.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.InflowLimitation;
using FogHeInterfaces;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Catchment
{
    /// <summary>
    /// The checks the catchment jobs make before their dialogs open.
    /// </summary>
    public class CatchmentRulesTests
    {
        [Theory]
        [InlineData(null)]
        [InlineData("H9")]
        public void Inflow_limitation_refuses_a_selected_catchment_whose_storm_inlet_is_no_pipe(string stormInletId)
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.ShowLayer("Catchment");
                // A real pipe H1 exists, so H9 is refused because no such pipe exists, not because
                // the network is empty.
                fixture.AddPipe("H1", fixture.AddManhole("S1", 20, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                IFogElement catchments = fixture.Structure["Catchment"];
                IFeature catchment = fixture.AddArea("Catchment", "E1", 0, 0, 10, 10);
                catchments.SetRowValue(catchment, "StormInletID", stormInletId);
                catchment.Store();
                fixture.Select("Catchment", catchment);

                var error = Assert.Throws<FogValidationException>(() => new InflowLimitationAssistant(fixture.Structure).CreateInflowLimitationsForSelectedCatchments());

                // An empty inlet gives a message without H9, while the unknown inlet H9 is named
                // in the message.
                Assert.Equal(stormInletId == null, !error.Message.Contains("H9"));
            }
        }

        [Fact]
        public void Inflow_limitation_and_new_housing_estates_need_a_catchment_selection()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.ShowLayer("Catchment");
                // A catchment exists but none is selected, and both jobs must reject that.
                fixture.AddArea("Catchment", "E1", 0, 0, 10, 10);

                Assert.Throws<FogValidationException>(() => new InflowLimitationAssistant(fixture.Structure).CreateInflowLimitationsForSelectedCatchments());
                Assert.Throws<NotApplicableDataException>(() => ((IHe7CatchmentEngine)fixture.Structure.Catchment).CreateNewHousingEstate());
            }
        }

        [Fact]
        public void Dividing_site_areas_needs_a_site_area_layer_and_a_polygon_division_layer()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var parameters = new He7SiteAreaDividerByElementParameters { DivisionElement = fixture.Structure["Catchment"] };
                // Only a division element is set and no site area elements, so this first Validate
                // fails.
                Assert.Throws<FogValidationException>(() => parameters.Validate());

                parameters.SiteAreaElements.Add(fixture.Structure["Building"]);
                // Now a site area layer is present, so the only remaining fault is the Pipe
                // division layer, which is not the polygon layer the test name requires.
                parameters.DivisionElement = fixture.Structure["Pipe"];
                Assert.Throws<FogValidationException>(() => parameters.Validate());
            }
        }
    }
}
