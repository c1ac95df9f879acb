/*
 * Entry point of the library. Each public method builds a reader for the configured Url with WFS
 * version 1.1.0, sends a request, turns the returned XML into an entity with a builder, and then
 * raises OnProgressEvent with Terminate. GetFeature makes two round trips: DescribeFeatureType
 * first to learn the schema, then GetFeature, so the schema can both complete the filter and guide
 * parsing.
 */
using RaldaDor.WfsServiceClient.WfsEntities;
using System.IO;
using RaldaDor.WfsServiceClient.Readers;
using RaldaDor.WfsServiceClient.Builders;

namespace RaldaDor.WfsServiceClient
{
    public class WfsClient
    {
        public enum ProgressStatus
        {
            Processing,
            Terminate
        };

        public delegate void OnProgress(ProgressStatus status);
        public event OnProgress OnProgressEvent;
        private const string _version = "1.1.0";

        public string Url
        {
            get;
            set;
        }

        public WfsClient()
        {
            // An empty Url makes the capabilities and feature readers report InvalidArgument, so
            // set Url before calling them.
            Url = string.Empty;
        }

        public WfsClient(string url)
        {
            Url = url;
        }

        public WfsCapabilities GetCapabilities()
        {
            var wfsResponseReader = new WfsCapabilitiesReader(Url, _version);
            var documentBuilder = new WfsCapabilitiesBuilder();
            var returnValue = documentBuilder.Build(wfsResponseReader.Read());
            // Terminate is raised only after the result is built; the null check is needed because
            // an event with no subscribers is null.
            if (OnProgressEvent != null)
                OnProgressEvent(ProgressStatus.Terminate);
            return returnValue;
        }

        public WfsDescribeFeatureType GetDescribeFeatureType(string typeName)
        {
            var wfsResponseReader = new WfsDescribeFeatureTypeReader(Url, _version);
            var documentBuilder = new WfsDescribeFeatureTypeBuilder();
            var returnValue = documentBuilder.Build(wfsResponseReader.Read(typeName));
            if (OnProgressEvent != null)
                OnProgressEvent(ProgressStatus.Terminate);
            return returnValue;
        }

        public WfsFeature GetFeature(string typeName, WfsFilter filter = null)
        {
            var wfsDescribeFeatureTypeReader = new WfsDescribeFeatureTypeReader(Url, _version);
            var wfsDescribeBuilder = new WfsDescribeFeatureTypeBuilder();
            var wfsDescribeFeatureType = wfsDescribeBuilder.Build(wfsDescribeFeatureTypeReader.Read(typeName));

            var wfsFeatureReader = new WfsFeatureReader(Url, _version);
            var wfsFeatureBuilder = new WfsFeatureBuilder();
            // FixFilter changes the caller's filter in place, giving any spatial operator without
            // a property the first geometry property found in the schema.
            if (filter != null)
                filter.FixFilter(wfsDescribeFeatureType);

            string tempFile = wfsFeatureReader.Download(typeName, filter);
            WfsFeature returnValue;
            try
            {
                returnValue = wfsFeatureBuilder.BuildFromFile(wfsDescribeFeatureType, tempFile);
            }
            finally
            {
                // The temporary download is deleted even when parsing throws.
                File.Delete(tempFile);
            }
            if (OnProgressEvent != null)
                OnProgressEvent(ProgressStatus.Terminate);
            return returnValue;
        }
    }
}
