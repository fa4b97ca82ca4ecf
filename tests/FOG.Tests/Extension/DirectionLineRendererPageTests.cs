using ESRI.ArcGIS.esriSystem;
using Fog.HystemExtran.Extension.Customization.DirectionLine;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Extension
{
    /// <summary>
    /// The direction line renderer's property page edits the renderer the host gives it and hands
    /// its settings to the renderer the host asks for (the renderers need the started extension).
    /// </summary>
    public class DirectionLineRendererPageTests
    {
        [Fact]
        public void The_page_writes_its_fields_into_the_renderer_the_host_queries()
        {
            using (new He7ProjectFixture())
            using (var page = new FogDirectionLineRendererPropertyPage())
            {
                var edited = new FogDirectionLineRendererWithDirectedSymbol { DirectionField = "Direction", InversionField = "Inverted" };
                var queried = new FogDirectionLineRendererWithDirectedSymbol();
                ISet objects = new SetClass();
                objects.Add(edited);
                page.SetObjects(objects);

                page.QueryObject(queried);

                Assert.Equal("Direction", queried.DirectionField);
                Assert.Equal("Inverted", queried.InversionField);
                Assert.Equal("Direction", edited.DirectionField);
            }
        }
    }
}
