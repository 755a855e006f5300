// Stand-in for the host program that loads draw-method plug-ins (namespace MainFormWithIterface), which is
// not rebuilt here: its interface, and a BuildRoad that records the road instead of building it in 3D.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] DisplayNames, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawMethod) DrawMethod();
    }

    public static class BuildRoadExtension
    {
        public static List<ulong[]> Roads = new List<ulong[]>();

        public static void BuildRoad(this IDrawMethod drawMethod, List<ulong> tempIds)
        {
            Roads.Add(tempIds.ToArray());
            tempIds.Clear();
        }
    }
}
