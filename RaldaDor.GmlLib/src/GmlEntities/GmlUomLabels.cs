/*
 * Wraps the list GmlBuilder gets by splitting a uomLabels attribute on spaces.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlUomLabels
    {
        public List<string> Items {  get; private set; }

        public GmlUomLabels(List<string> labels)
        {
            Items = labels;
        }
    }
}
