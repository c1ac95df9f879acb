/*
 * Tests the WFS client against the shared MapServer. It covers capabilities in 1.1.0 and 1.0.0
 * form, the described feature types with their property kinds, and features of the point, line and
 * area types with their coordinates. It also covers scalar and BBOX filters, and server and
 * connection errors turned into WfsClientException. Readers and builders are also called on their
 * own, to parse hand-made or altered XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaDor.WfsServiceClient;
using RaldaDor.WfsServiceClient.Builders;
using RaldaDor.WfsServiceClient.Errors;
using RaldaDor.WfsServiceClient.GmlEntities;
using RaldaDor.WfsServiceClient.OgcFilterOperators;
using RaldaDor.WfsServiceClient.Readers;
using RaldaDor.WfsServiceClient.WfsEntities;
using Xunit;

namespace Tests.Ogc
{
    [Collection("MapServer")]
    public class WfsClientTests
    {
        readonly WfsClient _client;
        public WfsClientTests(MapServerFixture ms) { _client = new WfsClient(ms.WfsUrl); }

        /// <summary>
        /// Finds the feature's one text property of that name, skipping null entries, and returns
        /// its text.
        /// </summary>
        static string Text(WfsFeatureMember m, string name) => m.TextProperties.Single(p => p != null && p.Name == name).Content;
        /// <summary>
        /// All points of the feature's single GML property as "X Y" pairs joined by semicolons,
        /// e.g. 500500 5000600 for one point.
        /// </summary>
        static string Points(WfsFeatureMember m) => string.Join(";", m.GmlProperties.Single().GetGmlGeometricsWithPoints()
            .SelectMany(g => g.GetGeometricPoints().Items).Select(p => p.X + " " + p.Y));
        /// <summary>
        /// No operators means a null filter, so the request carries no filter at all.
        /// </summary>
        WfsFeature Get(string type, params OgcFilterOperator[] filter) => _client.GetFeature(type, filter.Length == 0 ? null : new WfsFilter(filter.ToList()));

        [Fact]
        public void GetCapabilitiesListsFeatureTypesWithLatLongBoxes()
        {
            var cap = _client.GetCapabilities();
            Assert.Equal("Prova OGC", cap.ServiceIdentification.Title);
            Assert.Contains(WfsComparisonOperator.EqualTo, cap.FilterCapabilities.ScalarCapabilities.ComparisonOperators.Items);
            Assert.Contains(WfsSpatialOperator.BBOX, cap.FilterCapabilities.SpatialCapabilities.SpatialOperators.Items);
            var types = cap.FeatureTypes.Items;
            Assert.Equal("urn:ogc:def:crs:EPSG::32632", types[0].DefaultSRS.Uri.OriginalString);
            Assert.Equal("urn:ogc:def:crs:EPSG::4326", types[0].OtherSRS.Items.Single().Uri.OriginalString);
            Assert.Equal(new[] { "punti", "linee", "aree" }, types.Select(t => t.Name));
            var box = types[0].WGS84BoundingBoxes.Items.Single();
            // Corners are strings of longitude then latitude, so the lower one starts at 9.00 and
            // the upper one holds the latitude after a space.
            Assert.StartsWith("9.00", box.LowerCorner);
            Assert.Contains(" 45.15", box.UpperCorner);
            // WFS 1.0.0 capabilities carry wfs:LatLongBoundingBox attributes (MapServer writes the layer extent as is)
            var old = new WfsCapabilitiesBuilder().Build(new WfsCapabilitiesReader(_client.Url, "1.0.0").Read()).FeatureTypes.Items[0].LatLongBoundingBoxes.Items.Single();
            Assert.Equal(new[] { "500200.000000", "5000200.000000", "500800.000000", "5000600.000000" }, new[] { old.MinX, old.MinY, old.MaxX, old.MaxY });
        }

        [Fact]
        public void GetDescribeFeatureTypeTellsGeometryFromTextProperties()
        {
            // The describe result can hold several types; the one named punti is taken by name.
            var type = _client.GetDescribeFeatureType("punti").GetDescribeTypeByName("punti");
            Assert.Equal(new[] { "geom", "id", "nome", "quota" }, type.Properties.Select(p => p.Name));
            // Only geom is geometric; id is neither geometric nor a text property, while nome and
            // quota are text.
            Assert.Equal(new[] { true, false, false, false }, type.Properties.Select(p => p.IsGeometric));
            Assert.Equal(new[] { false, false, true, true }, type.Properties.Select(p => p.IsTextProperty));
            // an element that declares its type inline, with no type attribute
            string xsd = "<schema xmlns=\"http://www.w3.org/2001/XMLSchema\"><complexType name=\"tType\"><complexContent><extension base=\"gml:AbstractFeatureType\"><sequence>"
                + "<element name=\"id\" type=\"int\"/><element name=\"nome\"><simpleType><restriction base=\"string\"/></simpleType></element>"
                + "</sequence></extension></complexContent></complexType><element name=\"t\" type=\"tType\"/></schema>";
            // The inline simpleType of nome still yields a property, so both elements of tType are
            // listed.
            Assert.Equal(new[] { "id", "nome" }, new WfsDescribeFeatureTypeBuilder().Build(xsd).GetDescribeTypeByName("t").Properties.Select(p => p.Name));
        }

        [Fact]
        public void GetFeatureReadsAttributesAndPointsOfEachGeometryKind()
        {
            var punti = Get("punti").FeatureCollection.Items;
            Assert.Equal(new[] { "Pozzo", "Croce", "Cippo" }, punti.Select(m => Text(m, "nome")));
            // Feature ids take the form type.n, so the second point is punti.2.
            Assert.Equal("punti.2", punti[1].Id);
            // The quota value comes back as the server's text, untouched.
            Assert.Equal("120.250000000000000", Text(punti[1], "quota"));
            Assert.Equal("500500 5000600", Points(punti[1]));
            Assert.Equal("500100 5000900;500500 5000500;500900 5000800", Points(Get("linee").FeatureCollection.Items[1]));
            var area = Get("aree").FeatureCollection.Items[0];
            Assert.Equal("Bosco", Text(area, "uso"));
            // The polygon's ring is closed: its last point repeats the first.
            Assert.Equal("500000 5000000;500000 5000400;500400 5000400;500400 5000000;500000 5000000", Points(area));
            // the same lines with their posList written over several lines, tabs and double spaces
            string gml = System.Text.RegularExpressions.Regex.Replace(new WfsFeatureReader(_client.Url, "1.1.0").Read("linee"),
                "(<gml:posList[^>]*>)([^<]*)", m => m.Groups[1].Value + "\n\t " + m.Groups[2].Value.Replace(" ", "  \n\t") + "\n");
            // The regex put a newline and tab before each posList's content and turned every
            // single space into two spaces, a newline and a tab; built with the type's
            // description, the altered GML must still give the same three points.
            var linee = new WfsFeatureBuilder().Build(_client.GetDescribeFeatureType("linee"), gml);
            Assert.Equal("500100 5000900;500500 5000500;500900 5000800", Points(linee.FeatureCollection.Items[1]));
        }

        [Fact]
        public void GetFeatureWithScalarEqualToAndSpatialBBox()
        {
            Assert.Equal("Croce", Text(Get("punti", new ScalarEqualTo("nome", "Croce")).FeatureCollection.Items.Single(), "nome"));
            var box = new GmlEnvelope(new GmlDirectPosition(new List<double> { 500000, 5000000 }, null),
                new GmlDirectPosition(new List<double> { 500600, 5000450 }, null), new GmlSRSReferenceGroup(new Uri("EPSG:32632"), 2));
            // Of the three points only Pozzo falls in the box from 500000 5000000 to 500600
            // 5000450; Croce, at 500500 5000600, lies above its top edge.
            var inBox = Get("punti", new SpatialBBOX(box)).FeatureCollection.Items;
            Assert.Equal("Pozzo", Text(inBox.Single(), "nome"));
            // Only the line with id linee.1 crosses the same box.
            Assert.Equal("linee.1", Get("linee", new SpatialBBOX(box)).FeatureCollection.Items.Single().Id);
            // a BBOX without property gets the first type's geometry (punti: geom, before aree: msGeometry)
            var bbox = new SpatialBBOX(box);
            // FixFilter fills the BBOX's missing property from the described types.
            new WfsFilter(new List<OgcFilterOperator> { bbox }).FixFilter(_client.GetDescribeFeatureType("punti,aree"));
            Assert.Equal("geom", bbox.Property);
        }

        [Fact]
        public void ExceptionReportAndDeadUrlBecomeWfsClientException()
        {
            // An unknown type name comes back as the server's InvalidParameterValue report.
            var e = Assert.Throws<WfsClientException>(() => _client.GetDescribeFeatureType("nessuno"));
            Assert.Equal("InvalidParameterValue", e.ApiError.Code);
            Assert.Contains("Invalid typename (nessuno)", e.ApiError.Message);
            // A filter on a property the type lacks is reported as NoApplicableCode.
            e = Assert.Throws<WfsClientException>(() => Get("punti", new ScalarEqualTo("nessuna", "x")));
            Assert.Equal("NoApplicableCode", e.ApiError.Code);
            Assert.Contains("Item 'nessuna' not found", e.ApiError.Message);
            // Nothing listens on a fresh FreePort port, so the request fails with ResponseError.
            var dead = new WfsClient($"http://127.0.0.1:{MapServerFixture.FreePort()}/mapserv");
            Assert.Equal(WfsClientErrors.ErrorCode.ResponseError, Assert.Throws<WfsClientException>(() => dead.GetCapabilities()).ErrorCode);
        }
    }
}
