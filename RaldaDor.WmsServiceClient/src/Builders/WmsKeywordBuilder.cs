/*
 * Builds a WmsKeyword from a Keyword element's text with leading and trailing whitespace, such as
 * indentation, removed.
 */
using RaldaDor.WmsServiceClient.WmsEntities;
using System;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsKeywordBuilder
    {




        private WmsKeyword BuildKeyword(XElement keywordElement)
        {
            return new WmsKeyword(keywordElement.Value.Trim());
        }
        public WmsKeyword Build(XElement keywordElement)
        {
            return BuildKeyword(keywordElement);
        }
    }
}
