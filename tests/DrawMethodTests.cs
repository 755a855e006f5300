/*
 * Checks the draw delegate from DrawMethod_WFBPXBz against the in-memory drawing in
 * CCreateObject.Drawing and the road list in BuildRoadExtension.Roads. Each test fills a number
 * dictionary with Section, calls the delegate, then reads back the polyline whose id was appended
 * to tempIds. Drawing and Roads are static and no test clears them, so tests look up their own ids
 * or the last road.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using Xunit;

namespace DrawMethod_WFBPXBz.Tests
{
    // One class: the stand-in drawing and roads are shared, so these tests must not run in parallel.
    public class DrawMethodTests
    {
        /// <summary>
        /// xUnit makes a new class instance per test, so each test gets its own DrawMethod()
        /// result.
        /// </summary>
        private readonly (string[] DisplayNames, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawMethod) offered = new DrawMethod_WFBPXBz().DrawMethod();

        /// <summary>
        /// Every key is 1 except W1 8, H1 5, PW1 2 and PH1 3; PW2 and PH2 are absent, which the
        /// fallback test relies on.
        /// </summary>
        private static Dictionary<string, double> Section(double rightAngle)
        {
            var d = new Dictionary<string, double>();
            foreach (string key in new[] { "BGH", "BGW", "LMH", "PTH0", "PTW0", "PDW", "PDH", "YDJXW", "YDJXH", "H0", "W0" })
            {
                d[key] = 1;
            }
            d["W1"] = 8;
            d["H1"] = 5;
            d["PW1"] = 2;
            d["PH1"] = 3;
            d["x"] = 100;
            d["y"] = 200;
            d["z"] = 10;
            d["北偏角"] = Math.PI / 2;
            d["右偏角"] = rightAngle;
            return d;
        }

        [Fact]
        public void OffersTwentyNamesAndADraw()
        {
            Assert.Equal(20, offered.DisplayNames.Length);
            Assert.Equal("WFBPXB1z", offered.DisplayNames[0]);
            Assert.Equal("WFBPXB10zt", offered.DisplayNames[19]);
            Assert.NotNull(offered.DrawMethod);
        }

        [Fact]
        public void DrawsOneClosedTurnedAndMovedSectionWithItsXData()
        {
            var tempIds = new List<ulong>();
            Dictionary<string, double> d = Section(90);
            offered.DrawMethod(new Dictionary<string, string> { ["桩号"] = "K0+020" }, d, tempIds);

            // Assert.Single also fails if one section adds more than one id.
            ulong id = Assert.Single(tempIds);
            Polyline pline = CCreateObject.Drawing[id];
            Assert.True(pline.Closed);
            Assert.Equal(28, pline.Vertices.Length);
            // Vertex 20 is (-W1, 0, -H1); a quarter turn takes it to (0, -W1), then the move to (x, y, z).
            Assert.Equal(100, pline.Vertices[20].X, 9);
            // y minus W1: 200 - 8 = 192.
            Assert.Equal(200 - 8, pline.Vertices[20].Y, 9);
            Assert.Equal(10 - 5, pline.Vertices[20].Z, 9);
            Assert.Equal("K0+020", pline.XData["桩号"]);
            // Section sets 20 numbers, and 桩号 adds one more, so 21 entries.
            Assert.Equal(d.Count + 1, pline.XData.Count);
            foreach (var entry in d)
            {
                // Each number is expected as its default ToString text in the current culture.
                Assert.Equal(entry.Value.ToString(), pline.XData[entry.Key]);
            }
        }

        [Fact]
        public void MissingBenchKeysFallBackToAThousandth()
        {
            var tempIds = new List<ulong>();
            offered.DrawMethod(new Dictionary<string, string>(), Section(0), tempIds);

            Point[] v = CCreateObject.Drawing[tempIds[0]].Vertices;
            // Vertex 17 is bench 2's foot (no PW2, PH2), vertex 19 bench 1's.
            Assert.Equal(v[19].X - 0.001, v[17].X, 9);
            Assert.Equal(v[19].Z + 0.001, v[17].Z, 9);
        }

        [Fact]
        public void MissingRequiredKeyThrowsAndAddsNoId()
        {
            var tempIds = new List<ulong>();
            Dictionary<string, double> d = Section(0);
            d.Remove("BGH");

            // A missing required key should escape as the indexer's exception.
            Assert.Throws<KeyNotFoundException>(() => offered.DrawMethod(new Dictionary<string, string>(), d, tempIds));
            // The failure must come before the id is appended.
            Assert.Empty(tempIds);
        }

        [Fact]
        public void EmptyNumbersBuildTheRoadThroughTheDrawnSections()
        {
            var tempIds = new List<ulong>();
            offered.DrawMethod(new Dictionary<string, string>(), Section(0), tempIds);
            offered.DrawMethod(new Dictionary<string, string>(), Section(0), tempIds);
            ulong[] drawn = tempIds.ToArray();

            // Two empty dictionaries make the delegate build the road, which records a copy of
            // tempIds and clears the list.
            offered.DrawMethod(new Dictionary<string, string>(), new Dictionary<string, double>(), tempIds);

            // Other tests may have added roads, so only the last one belongs to this call.
            Assert.Equal(drawn, BuildRoadExtension.Roads[BuildRoadExtension.Roads.Count - 1]);
            Assert.Empty(tempIds);
        }
    }
}
