/*
 * Builds a WcsLonLatEnvelope from an element's srsName attribute and its GML pos children.
 * Positions are parsed by GmlBuilder.BuildDirectPosition in document order.
 */
using RaldaDor.GmlLib.Builders;
using RaldaDor.WcsServiceClient.Definitions;
using RaldaDor.WcsServiceClient.WcsEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using gmlDefs = RaldaDor.GmlLib.Definitions;
using gmlEnt = RaldaDor.GmlLib.GmlEntities;

namespace RaldaDor.WcsServiceClient.Builders
{
    public class WcsLonLatEnvelopeBuilder
    {
		private WcsLonLatEnvelope BuildLonLatEnvelope(XElement lonLatEnvelopeElement)
		{
			// A missing attribute gives an empty SRS name.
			XAttribute sRSNameAttribute = lonLatEnvelopeElement.Attribute(WcsAttributes.SRSName);
			string sRSName = string.Empty;
			if (sRSNameAttribute != null)
			{
				sRSName = sRSNameAttribute.Value;
			}

			List<gmlEnt.GmlDirectPosition> positions = lonLatEnvelopeElement.Elements(gmlDefs.GmlElements.Pos)
				.Select(e => GmlBuilder.BuildDirectPosition(e)).ToList();

			// Only the first two positions are used. With one pos the second corner is the default
			// value. With three, the third is ignored. With none, both are defaults.
			return new WcsLonLatEnvelope(sRSName, positions.ElementAtOrDefault(0), positions.ElementAtOrDefault(1));
		}

		public WcsLonLatEnvelope Build(XElement lonLatEnvelopeElement)
		{
			return BuildLonLatEnvelope(lonLatEnvelopeElement);
		}
	}
}
