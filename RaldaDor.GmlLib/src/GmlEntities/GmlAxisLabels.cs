/*
 * Wraps the list GmlBuilder gets by splitting an axisLabels attribute on spaces.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlAxisLabels
    {
        public List<string> Items { get; private set; }

        public GmlAxisLabels(List<string> labels)
        {
            Items = labels;
        }
    }
}
