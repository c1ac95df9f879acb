using System.Collections.Generic;
using System.Linq;
using RaldaDor.WfsServiceClient.OgcFilterOperators;
using RaldaDor.WfsServiceClient.Errors;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsFilter
    {
        public List<OgcFilterOperator> FilterOperators
        {
            get;
        }

        /// <summary>
        /// A null list is reported as InvalidArgument; an empty list is allowed and adds no FILTER
        /// parameter.
        /// </summary>
        public WfsFilter(List<OgcFilterOperator> filterOperators)
        {
            if (filterOperators == null)
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.InvalidArgument);
            FilterOperators = filterOperators;
        }

        /// <summary>
        /// sets the value for the property in the filter. This value must be one of the properties associated with the type.
        /// as the moment only the spatial filter verifyes this need.
        /// </summary>
        public void FixFilter(WfsDescribeFeatureType describeFeatureType)
        {
            // Deferred query, enumerated twice below; SetProperty changes HasProperty, which is
            // why the operators are taken from this query only after the property name has been
            // chosen.
            var undefinedProperties = FilterOperators.Where(e => e.IsSpatial && !e.HasProperty);
            if (undefinedProperties.Count() == 0)
                return;
            string firstCoordinateProperty = string.Empty;
            // The break leaves only the inner loop; the empty check keeps the first geometry
            // property of the first type that has one.
            foreach (var type in describeFeatureType.Types)
            {
                foreach (var property in type.Properties)
                {
                    if (property.IsGeometric && firstCoordinateProperty == string.Empty)
                    {
                        firstCoordinateProperty = property.Name;
                        break;
                    }
                }
            }

            foreach (var filterOperator in undefinedProperties)
            {
                // If no type has a geometry property, operators get an empty property name.
                filterOperator.SetProperty(firstCoordinateProperty);
            }
        }   
    }
}
