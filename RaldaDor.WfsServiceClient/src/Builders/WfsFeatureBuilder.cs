/*
 * Parses a feature response, given as a string or a file path, into a WfsFeature with its bounding
 * box, location and member collection. Each public Build call stores the describe-feature-type in
 * a field before parsing, because the private member helpers read it and are given no parameter
 * for it. The root is first passed to CheckApiError, then GmlBuilder reads the envelope and
 * location, and each matching member element is handed to WfsFeatureMemberBuilder. A document with
 * no root yields null rather than a feature.
 */
namespace RaldaDor.WfsServiceClient.Builders
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using Definitions;
    using WfsEntities;

    using Errors;
    using GmlEntities;

    public class WfsFeatureBuilder : WfsBuilder
    {
        /// <summary>
        /// Read by GetFeatureMembers and BuildFeatureMembers, and replaced by every later Build or
        /// BuildFromFile call on the same instance.
        /// </summary>
        private WfsDescribeFeatureType _describeFeatureType;
        private WfsFeature BuildFeature(XDocument feature)
        {
            if (feature.Root != null)
            {
                CheckApiError(feature.Root);

                var boundingBox = GmlBuilder.BuildBoundedBy(feature.Root.Element(GmlElements.BoundedBy));
                var location = GmlBuilder.BuildLocation(feature.Root.Element(GmlElements.Location));
                var featureTypeMembers = BuildFeatureMembers(feature.Root);

                return new WfsFeature(boundingBox, location, new WfsFeatureCollection(featureTypeMembers));
            }

            return null;
        }

        private List<WfsFeatureMember> BuildFeatureMembers(XElement feature)
        {
            var memberBuilder = new WfsFeatureMemberBuilder();
            return GetFeatureMembers(feature).Select(e => memberBuilder.Build(_describeFeatureType, e)).ToList();
        }

        /// <summary>
        /// Only the first element declared in the describe-feature-type names members, so members
        /// of any other declared type are not found. Two layouts are accepted: repeated
        /// featureMember wrappers with one child each, or a single featureMembers holding all
        /// children. If any featureMember wrapper exists, featureMembers is ignored. A wrapper
        /// without a matching child adds a null entry, and the member builder turns that into a
        /// null member.
        /// </summary>
        private List<XElement> GetFeatureMembers(XElement feature)
        {
            var element = _describeFeatureType.Elements.FirstOrDefault();
            if (element != null)
            {
                var list = feature.Elements(GmlElements.FeatureMember);

                if (list.Count() > 0)
                {
                    return list.Select(e => e.Element(_describeFeatureType.TargetNamespace + element.Name)).ToList();
                }

                var featureMembersElement = feature.Element(GmlElements.FeatureMembers);

                if (featureMembersElement != null)
                {
                    return featureMembersElement.Elements(_describeFeatureType.TargetNamespace + element.Name).ToList();
                }
            }
            
            return new List<XElement>();
        }

        public WfsFeature Build(WfsDescribeFeatureType describeFeatureType, string content)
        {
            _describeFeatureType = describeFeatureType;
            return BuildFeature(BuildXDocument(content));
        }

        public WfsFeature BuildFromFile(WfsDescribeFeatureType describeFeatureType, string filePath)
        {
            _describeFeatureType = describeFeatureType;

            // A missing file is reported through WfsClientErrors.OnError before the read is
            // attempted.
            if (!System.IO.File.Exists(filePath))
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.TempFileNotFoundError);
            }

            return BuildFeature(BuildXDocumentFromFile(filePath));
        }
    }
}
