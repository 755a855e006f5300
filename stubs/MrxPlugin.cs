// Stand-in for the CAD system's plug-in API (namespace Mrx.Plugin), which is not rebuilt here: only the
// members that the plug-in calls, drawing into an in-memory drawing that the example and the tests read.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class Polyline
    {
        public Point[] Vertices;
        public bool Closed;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
    }

    public static class CCreateObject
    {
        public static Dictionary<ulong, Polyline> Drawing = new Dictionary<ulong, Polyline>();

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            ulong id = (ulong)Drawing.Count + 1;
            Drawing[id] = new Polyline { Vertices = MemoryMarshal.CreateSpan(ref first, count).ToArray(), Closed = closed };
            return id;
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            Point[] v = Drawing[id].Vertices;
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            for (int i = 0; i < v.Length; i++)
            {
                v[i] = new Point(v[i].X * cos - v[i].Y * sin, v[i].X * sin + v[i].Y * cos, v[i].Z);
            }
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Point[] v = Drawing[id].Vertices;
            for (int i = 0; i < v.Length; i++)
            {
                v[i] = new Point(v[i].X + to.X - from.X, v[i].Y + to.Y - from.Y, v[i].Z + to.Z - from.Z);
            }
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Drawing[id].XData[key] = value;
        }
    }
}
