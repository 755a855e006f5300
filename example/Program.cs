// Does the host's part: loads the plug-in, draws one section a row of the CSV file named on the command
// line, builds the road through them, then prints the stand-in drawing and roads.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

var offered = new DrawMethod_WFBPXBz.DrawMethod_WFBPXBz().DrawMethod();
Console.WriteLine("Draw methods: " + string.Join(", ", offered.DisplayNames));

string[] rows = File.ReadAllLines(args[0]);
string[] keys = rows[0].Split(',');
var tempIds = new List<ulong>();
foreach (string row in rows.Skip(1))
{
    var s = new Dictionary<string, string>();
    var d = new Dictionary<string, double>();
    string[] cells = row.Split(',');
    for (int i = 0; i < keys.Length; i++)
    {
        if (cells[i] == "")
        {
            continue;
        }
        if (double.TryParse(cells[i], NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
        {
            d[keys[i]] = number;
        }
        else
        {
            s[keys[i]] = cells[i];
        }
    }
    offered.DrawMethod(s, d, tempIds);
}
offered.DrawMethod(new Dictionary<string, string>(), new Dictionary<string, double>(), tempIds);

foreach (var (id, pline) in CCreateObject.Drawing)
{
    Console.WriteLine($"Polyline {id}: closed {pline.Closed}, {pline.Vertices.Length} vertices");
    Console.WriteLine("  " + string.Join(" ", pline.Vertices.Select(v => FormattableString.Invariant($"({v.X:0.###}, {v.Y:0.###}, {v.Z:0.###})"))));
    Console.WriteLine("  XData: " + string.Join(", ", pline.XData.Select(x => x.Key + "=" + x.Value)));
}
foreach (ulong[] road in BuildRoadExtension.Roads)
{
    Console.WriteLine("Road through " + string.Join(", ", road));
}
