/*
 * Tests the WCS client against the shared MapServer. It reads the capabilities with the dem
 * coverage's lon/lat envelope and the coverage description with its grid, CRS and formats. It
 * downloads a GeoTIFF and checks it with gdalinfo. Server errors and an unreachable URL must both
 * surface as WcsClientException.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using RaldaDor.WcsServiceClient;
using RaldaDor.WcsServiceClient.Errors;
using RaldaDor.WcsServiceClient.WcsEntities;
using Xunit;

namespace Tests.Ogc
{
    [Collection("MapServer")]
    public class WcsClientTests
    {
        readonly MapServerFixture _ms;
        readonly WcsClient _client;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own client, and
        /// progress handlers added in one test never reach another.
        /// </summary>
        public WcsClientTests(MapServerFixture ms) { _ms = ms; _client = new WcsClient(ms.WcsUrl); }

        [Fact]
        public void GetCapabilitiesListsCoverageWithLonLatEnvelope()
        {
            var cap = _client.GetCapabilities();
            Assert.Equal("Prova OGC", cap.Service.Label);
            var brief = cap.ContentMetadata.CoverageOfferingBriefs.Items.Single();
            Assert.Equal(("dem", "DEM"), (brief.Name, brief.Label));
            // Rounded to three decimals so the comparison does not depend on the full precision
            // the server writes.
            Assert.Equal(new[] { 9, 45.153 }, brief.LonLatEnvelope.LowerCorner.Point.Select(v => System.Math.Round(v, 3)));
            Assert.Equal(new[] { 9.013, 45.162 }, brief.LonLatEnvelope.UpperCorner.Point.Select(v => System.Math.Round(v, 3)));
        }

        [Fact]
        public void GetCoverageDescriptionReadsGridCrsAndFormats()
        {
            var seen = new System.Collections.Generic.List<WcsClient.ProgressStatus>();
            _client.OnProgressEvent += seen.Add;
            var offering = _client.GetCoverageDescription("dem").Items.Single();
            // A successful call reports Processing and then Terminate, in that order.
            Assert.Equal("Processing,Terminate", string.Join(",", seen));
            var grid = offering.DomainSet.SpatialDomain.Grid;
            Assert.Equal(2, grid.Dimension);
            // Offset vectors of 200 on x and -200 on y: cells of 200 units, with rows advancing
            // toward decreasing y.
            Assert.Equal(new[] { "200 0", "0 -200" }, grid.OffsetVectors.Select(v => v.Pos.ToString()));
            Assert.Equal("urn:ogc:def:crs:OGC:1.3:CRS84", offering.LonLatEnvelope.SRSName);
            Assert.Equal("EPSG:32632", offering.SupportedCRSs.NativeCRSs);
            Assert.Equal("GTiff", offering.SupportedFormats.Items.Single().Name);
        }

        [Fact]
        public void DownloadCoverageWritesGeoTiff()
        {
            string tif = Path.Combine(_ms.Dir, "dem_out.tif");
            // A 1000 by 1000 box at 5 by 5 pixels gives 200-unit pixels, the grid's own cell size.
            _client.DownloadCoverage("dem", "GTiff", "EPSG:32632", "EPSG:32632", 5, 5, tif, new WcsBBOX(500000, 5000000, 501000, 5001000));
            // gdalinfo -mm computes the band's minimum and maximum, so the check covers both the
            // size and the values of the written file.
            var info = Process.Start(new ProcessStartInfo("gdalinfo", $"-mm \"{tif}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = info.StandardOutput.ReadToEnd();
            Assert.Contains("Size is 5, 5", text);
            Assert.Contains("Min/Max=100.000,124.000", text);
        }

        [Fact]
        public void ServiceExceptionAndDeadUrlBecomeWcsClientException()
        {
            var seen = new System.Collections.Generic.List<WcsClient.ProgressStatus>();
            _client.OnProgressEvent += seen.Add;
            var e = Assert.Throws<WcsClientException>(() => _client.GetCoverageDescription("nessuno"));
            // A failed request does not raise Terminate.
            Assert.DoesNotContain(WcsClient.ProgressStatus.Terminate, seen);
            Assert.Equal("CoverageNotDefined", e.ApiError.Code);
            Assert.Contains("COVERAGE nessuno cannot be opened", e.ApiError.Message);
            // FreePort returns a port released right after binding, so nothing listens there and
            // the request fails with ResponseError.
            var dead = new WcsClient($"http://127.0.0.1:{MapServerFixture.FreePort()}/mapserv");
            Assert.Equal(WcsClientErrors.ErrorCode.ResponseError, Assert.Throws<WcsClientException>(() => dead.GetCapabilities()).ErrorCode);
        }
    }
}
