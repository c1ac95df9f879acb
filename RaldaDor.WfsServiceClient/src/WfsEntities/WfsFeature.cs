using RaldaDor.WfsServiceClient.GmlEntities;
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    /// <summary>
    /// represents a FeatureCollection document converted from xml to this entity
    /// </summary>
    public class WfsFeature
    {
        /// <summary>
        /// location may be null, because the attribute is optional.
        /// </summary>
        public WfsFeature(GmlBoundedBy boundedBy, string location,WfsFeatureCollection featureCollection)
        {
            BoundedBy = boundedBy;
            Location = location;
            FeatureCollection = featureCollection;
        }

        /// <summary>
        /// the gml:boundby element in the document
        /// </summary>
        public GmlBoundedBy BoundedBy
        {
            get;
            private set;
        }

        /// <summary>
        /// the gml:targetProperty in the documen. Optional
        /// </summary>
        public string Location
        {
            get;
            private set;
        }

        /// <summary>
        /// lis of featureMenbers in the document
        /// </summary>
        public WfsFeatureCollection FeatureCollection
        {
            get;
            private set;
        }
    }
}
