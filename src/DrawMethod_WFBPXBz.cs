/*
 * Registers one outline-drawing routine under twenty display names and, when invoked, builds a
 * closed polyline from numeric parameters, places it, and tags it. Draw either hands off to
 * BuildRoadExtension when the parameter dictionary is empty, or computes a 28-vertex cross-section
 * in the local XZ plane. It then rotates that section about Z, moves it to (x, y, z), and stores
 * every input field as extended data on it. The caller's tempIds list is the shared output: each
 * created object id is appended to it.
 */
using Mrx.Plugin;
using MainFormWithIterface;
using System.Collections.Generic;
using System;

namespace DrawMethod_WFBPXBz
{
    public class DrawMethod_WFBPXBz : IDrawMethod
    {
        /// <summary>
        /// Returns the names paired with Draw, so each of the twenty names triggers the same
        /// geometry; the names themselves do not change the drawing.
        /// </summary>
        public (string[] DisplayNames,Action<Dictionary<string, string>,Dictionary<string,double>, List<ulong>> DrawMethod) DrawMethod()
        {
            return (new []{"WFBPXB1z", "WFBPXB2z", "WFBPXB3z", "WFBPXB4z", "WFBPXB5z", "WFBPXB6z", "WFBPXB7z", "WFBPXB8z", "WFBPXB9z", "WFBPXB10z", "WFBPXB1zt", "WFBPXB2zt", "WFBPXB3zt", "WFBPXB4zt", "WFBPXB5zt", "WFBPXB6zt", "WFBPXB7zt", "WFBPXB8zt", "WFBPXB9zt", "WFBPXB10zt"},
                Draw);
        }

        /// <summary>
        /// The string fields s are only copied to extended data; the shape comes entirely from d.
        /// </summary>
        private void Draw(Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
        {
            // With no numeric parameters, the route goes to BuildRoad instead and no polyline is
            // created here.
            if (d.Count == 0)
            {
                BuildRoadExtension.BuildRoad(this,tempIds ); //贯通
                return;
            }
            // These keys are read with the indexer, so any that is absent throws
            // KeyNotFoundException before anything is drawn.
            double BGH = d["BGH"];
            double BGW = d["BGW"];
            double LMH = d["LMH"];
            double PTH0 = d["PTH0"];
            double PTW0 = d["PTW0"];
            double W1 = d["W1"];
            double PDW = d["PDW"];
            double YDJXW = d["YDJXW"];
            double H0 = d["H0"];
            double H1 = d["H1"];
            double PDH = d["PDH"];
            double W0 = d["W0"];
            double YDJXH = d["YDJXH"];
            // Because h = 2 + H1, every later "2 - h" reduces to -H1; for example, H1 = 3 puts the
            // point at -W1 at z = -3.
            double h = 2 + H1;
            // Likewise "2 - gg" reduces to -H0, the height of the two points at x = -W0.
            double gg = 2.0 + H0;
            // Missing tier values fall back to 0.001 rather than 0, so adjacent tier vertices
            // still differ slightly instead of coinciding.
            double t = 0.001;
            double PTW1 = d.ContainsKey("PTW1") ? d["PTW1"] : t;
            double PTW2 = d.ContainsKey("PTW2") ? d["PTW2"] : t;
            double PTW3 = d.ContainsKey("PTW3") ? d["PTW3"] : t;
            double PTW4 = d.ContainsKey("PTW4") ? d["PTW4"] : t;
            double PTW5 = d.ContainsKey("PTW5") ? d["PTW5"] : t;
            double PTW6 = d.ContainsKey("PTW6") ? d["PTW6"] : t;
            double PTW7 = d.ContainsKey("PTW7") ? d["PTW7"] : t;
            double PTW8 = d.ContainsKey("PTW8") ? d["PTW8"] : t;
            double PTW9 = d.ContainsKey("PTW9") ? d["PTW9"] : t;
            double PW1 = d.ContainsKey("PW1") ? d["PW1"] : t;
            double PW2 = d.ContainsKey("PW2") ? d["PW2"] : t;
            double PW3 = d.ContainsKey("PW3") ? d["PW3"] : t;
            double PW4 = d.ContainsKey("PW4") ? d["PW4"] : t;
            double PW5 = d.ContainsKey("PW5") ? d["PW5"] : t;
            double PW6 = d.ContainsKey("PW6") ? d["PW6"] : t;
            double PW7 = d.ContainsKey("PW7") ? d["PW7"] : t;
            double PW8 = d.ContainsKey("PW8") ? d["PW8"] : t;
            double PW9 = d.ContainsKey("PW9") ? d["PW9"] : t;
            double PH1 = d.ContainsKey("PH1") ? d["PH1"] : t;
            double PH2 = d.ContainsKey("PH2") ? d["PH2"] : t;
            double PH3 = d.ContainsKey("PH3") ? d["PH3"] : t;
            double PH4 = d.ContainsKey("PH4") ? d["PH4"] : t;
            double PH5 = d.ContainsKey("PH5") ? d["PH5"] : t;
            double PH6 = d.ContainsKey("PH6") ? d["PH6"] : t;
            double PH7 = d.ContainsKey("PH7") ? d["PH7"] : t;
            double PH8 = d.ContainsKey("PH8") ? d["PH8"] : t;
            double PH9 = d.ContainsKey("PH9") ? d["PH9"] : t;
            double x = d["x"];
            double y = d["y"];
            double z = d["z"];
            // Only the right angle is converted from degrees; the north angle is added as it is.
            double beiPianJiao = d["北偏角"];
            double youPianJiao = d["右偏角"] * Math.PI / 180.0;
            // Example: a north angle of 0 and a right angle of 90 give r = 0 + π/2 - π/2 = 0, so
            // the section is not turned.
            double r = beiPianJiao + youPianJiao - Math.PI / 2.0;
            // Vertices are at y = 0 and walk the outline in one direction. From the outer edge at
            // -W0 - YDJXW, the run goes to tier 9 and down tiers 9 to 1 toward -W1. Each tier adds
            // a point inset by PTWk and a point at the full cumulative PW width, both at the
            // cumulative PH height. The run then drops by PTH0 and BGH, crosses BGW, rises LMH,
            // reaches -W0 at -H0, goes 3 lower, and returns across. For example, W1 = 5, H1 = 3,
            // PW1 = 2, PH1 = 1 and PTW1 = 0.5 give tier-1 points (-7.5, -2) and (-7, -2), then
            // (-5, -3).
            Mrx.Plugin.Point[] vertices = {
                                            new Mrx.Plugin.Point(-W0 - YDJXW, 0,2 - h + YDJXH),
                                            new Mrx.Plugin.Point(-W0 - PDW, 0,2 - h + PDH),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5 - PW6 - PW7 - PW8 - PW9 - PTW9,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 + PH6 + PH7 + PH8 + PH9),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5 - PW6 - PW7 - PW8 - PW9,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 + PH6 + PH7 + PH8 + PH9),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5 - PW6 - PW7 - PW8 - PTW8,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 + PH6 + PH7 + PH8),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5 - PW6 - PW7 - PW8,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 + PH6 + PH7 + PH8),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5 - PW6 - PW7 - PTW7,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 + PH6 + PH7),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5 - PW6 - PW7,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 + PH6 + PH7),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5 - PW6 - PTW6,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 + PH6),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5 - PW6,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 + PH6),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5 - PTW5,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 ),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PW5,0,2 - h + PH1 + PH2 + PH3 + PH4 + PH5 ),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4 - PTW4,0,2 - h + PH1 + PH2 + PH3 + PH4 ),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PW4,0,2 - h + PH1 + PH2 + PH3 + PH4 ),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3 - PTW3,0,2 - h + PH1 + PH2 + PH3 ),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PW3,0,2 - h + PH1 + PH2 + PH3 ),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2 - PTW2,0,2 - h + PH1 + PH2 ),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PW2,0,2 - h + PH1 + PH2 ),
                                            new Mrx.Plugin.Point(-W1 - PW1 - PTW1,0,2 - h + PH1 ),
                                            new Mrx.Plugin.Point(-W1 - PW1,0,2 - h + PH1),
                                            new Mrx.Plugin.Point(-W1,0,2 - h),
                                            new Mrx.Plugin.Point(-W1 + PTW0,0,2 - h - PTH0),
                                            new Mrx.Plugin.Point(-W1 + PTW0,0,2 - h - PTH0 - BGH ),
                                            new Mrx.Plugin.Point(-W1 + PTW0 + BGW,0,2 - h - PTH0 - BGH ),
                                            new Mrx.Plugin.Point(-W1 + PTW0 + BGW,0,2 - h - PTH0 - BGH + LMH),
                                            new Mrx.Plugin.Point(-W0,0,2 - gg),
                                            new Mrx.Plugin.Point(-W0,0,2 - gg - 3),
                                            new Mrx.Plugin.Point(-W0 - YDJXW,0,2 - gg - 3)
                                          };
            // Passing vertices[0] by ref together with the length hands over the whole array as
            // one vertex run.
            ulong id = CCreateObject.CreatePline(ref vertices[0], vertices.Length, true); //创建多段线
            // The outline is built around the local origin, so it is turned first and then shifted
            // by the move on the next line.
            CCreateObject.ObjectTransform_Z(id, r); //绕Z轴旋转
            CCreateObject.ObjectMove(id, new Mrx.Plugin.Point(), new Mrx.Plugin.Point(x, y, z)); //移动
            foreach (var stringField in s) //写入字符串字段
            {
                Tools.AddXData(id, stringField.Key, stringField.Value);
            }
            // All numeric entries are written, including x, y, z and both angles, as text produced
            // by double.ToString.
            foreach (var numberField in d) //写入数值字段
            {
                Tools.AddXData(id, numberField.Key, numberField.Value.ToString()); //写入扩展属性
            }
            // The id is appended only after placement and tagging, so the list holds finished
            // objects.
            tempIds.Add(id);//临时信息
        }
    }
}
