/*
 * Tests the WMS client against the shared MapServer. It reads capabilities with layers, CRSs,
 * bounding boxes, styles and formats. It checks a PNG map by its size and one pixel's colour,
 * downloads feature info and legends to files, and checks errors. Every output file goes under the
 * fixture's folder, which the fixture deletes when the collection ends.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using RaldaDor.WmsServiceClient;
using RaldaDor.WmsServiceClient.Definitions;
using RaldaDor.WmsServiceClient.Errors;
using RaldaDor.WmsServiceClient.WmsEntities;
using Xunit;

namespace Tests.Ogc
{
    [Collection("MapServer")]
    public class WmsClientTests
    {
        readonly MapServerFixture _ms;
        readonly WmsClient _client;
        /// <summary>
        /// A 1000 by 1000 unit square in EPSG:32632, the extent of the map and info requests.
        /// </summary>
        static readonly WmsBBOX Box = new WmsBBOX(500000, 5000000, 501000, 5001000);
        public WmsClientTests(MapServerFixture ms) { _ms = ms; _client = new WmsClient(ms.WmsUrl); }

        string Temp(string name) => Path.Combine(_ms.Dir, name);

        [Fact]
        public void GetCapabilitiesReadsLayersCrsBoxesStylesAndFormats()
        {
            var all = _client.GetCapabilities();
            Assert.Equal("Prova OGC", all.Service.Title);
            var cap = all.Capability;
            Assert.Contains("image/png", cap.Request.OperationTypes[WmsOperation.GetMap].Formats.Items.Select(f => f.Name));
            Assert.True(cap.Request.OperationTypes.ContainsKey(WmsOperation.GetLegendGraphic));
            var layers = cap.GetNamedLayers().Items;
            // Named layers in order, the group ogc first; punti, at index 1, has ogc as parent.
            Assert.Equal(new[] { "ogc", "punti", "linee", "aree", "dem" }, layers.Select(l => l.Name));
            var punti = layers[1];
            Assert.True(punti.Queryable);
            Assert.Equal("ogc", punti.Parent.Name);
            Assert.Contains("EPSG:4326", punti.CRSs.Items.Select(c => c.OriginalString));
            // Of punti's boxes the one in EPSG:32632 is taken, holding the layer's own extent.
            var bb = punti.BoundingBoxes.Items.Single(b => b.CRS.OriginalString == "EPSG:32632");
            Assert.Equal(new[] { 500200d, 5000200, 500800, 5000600 }, new[] { bb.MinX, bb.MinY, bb.MaxX, bb.MaxY });
            Assert.InRange(punti.GeographicBoundingBox.WestBoundLongitude, 9.0, 9.01);
            var style = punti.Styles.Items.Single();
            Assert.Equal("default", style.Name);
            // The style's legend URL points back to a GetLegendGraphic request.
            Assert.Contains("request=GetLegendGraphic", style.LegendUrl.Url.Query);
        }

        [Fact]
        public void DownloadMapWritesPngOfAskedSize()
        {
            string png = Temp("map.png");
            // One empty style per layer asks the server for each layer's default style.
            _client.DownloadMap(new List<string> { "aree", "punti" }, "EPSG:32632", new List<string> { "", "" }, 120, 80, "image/png", Box, png);
            using (var bmp = new Bitmap(png))
            {
                Assert.Equal(new Size(120, 80), bmp.Size);
                // The bitmap must have the requested 120 by 80 pixels, and the pixel near its
                // lower-left corner must have area 1's fill.
                Assert.Equal(Color.FromArgb(0, 160, 0).ToArgb(), bmp.GetPixel(10, 70).ToArgb()); // inside area 1
            }
        }

        [Fact]
        public void DownloadFeatureInfoAndLegend()
        {
            string info = Temp("info.txt"), legend = Temp("legend.png");
            // pixel (20,80) of 100x100 over the map = 500200 5000200, inside area 1 "Bosco"
            _client.DownloadFeatureInfo(new List<string> { "aree" }, "EPSG:32632", new List<string> { "" }, 100, 100, "image/png", "text/plain", 20, 80, Box, info);
            // Only the area under the pixel is reported: Bosco is in the text, Prato is not.
            Assert.Contains("Bosco", File.ReadAllText(info));
            Assert.DoesNotContain("Prato", File.ReadAllText(info));
            // The legend is written as a PNG and only checked to be a readable image.
            _client.DownloadLegend("punti", "image/png", true, legend);
            using (var bmp = new Bitmap(legend)) Assert.True(bmp.Width > 0);
            // the legend url of the layer's style, as the capabilities give it
            var url = _client.GetCapabilities().Capability.GetNamedLayers().Items[1].Styles.Items.Single().LegendUrl.Url;
            // The legend URL reader fetches the full URL as given and writes the response over the
            // same file.
            new RaldaDor.WmsServiceClient.Readers.WmsLegendUrlReader(_client.Url, "1.3.0").Download(url.ToString(), legend);
            using (var bmp = new Bitmap(legend)) Assert.True(bmp.Width > 0);
        }

        [Fact]
        public void ServiceExceptionAndDeadUrlBecomeWmsClientException()
        {
            // Adding UPDATESEQUENCE=1 to the endpoint makes MapServer answer with a
            // CurrentUpdateSequence exception, which the client turns into WmsClientException with
            // that code.
            var e = Assert.Throws<WmsClientException>(() => new WmsClient(_ms.WmsUrl + "?UPDATESEQUENCE=1").GetCapabilities());
            Assert.Equal("CurrentUpdateSequence", e.ApiError.Code);
            Assert.Contains("UPDATESEQUENCE", e.ApiError.Message);
            var dead = new WmsClient($"http://127.0.0.1:{MapServerFixture.FreePort()}/mapserv");
            Assert.Equal(WmsClientErrors.ErrorCode.ResponseError, Assert.Throws<WmsClientException>(() => dead.GetCapabilities()).ErrorCode);
            // A legend download from a dead URL fails with DownloadError, not the ResponseError of
            // capabilities.
            Assert.Equal(WmsClientErrors.ErrorCode.DownloadError, Assert.Throws<WmsClientException>(() => dead.DownloadLegend("punti", "image/png", false, Temp("x.png"))).ErrorCode);
        }
    }
}
