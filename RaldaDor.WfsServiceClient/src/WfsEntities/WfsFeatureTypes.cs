/*
 * Entity classes that hold a parsed GetCapabilities response, which WfsClient.GetCapabilities
 * returns as WfsCapabilities. The root holds the service identification, the WfsFeatureTypes list
 * and the filter capabilities. Each WfsFeatureType carries its SRS choices, operations, output
 * formats and two sets of bounding boxes. Every property has a private setter and is set only in a
 * constructor, so instances do not change through their own members. Lists passed in are kept by
 * reference, and WfsSRS with its WfsNoSRS subclass uses IsSRS to tell a real coordinate system
 * from an absent one.
 */
using RaldaDor.WfsServiceClient.Geometrics;
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    /// <summary>
    /// Root of a parsed GetCapabilities response.
    /// </summary>
    public class WfsCapabilities
    {
        /// <summary>
        /// Stores each section as given with no null check, so a section passed as null reads back
        /// as null.
        /// </summary>
        public WfsCapabilities(WfsServiceIdentification serviceIdentification,
            WfsFeatureTypes featureTypes,
            WfsFilterCapabilities filterCapabilities)
        {
            ServiceIdentification = serviceIdentification;
            FeatureTypes = featureTypes;
            FilterCapabilities = filterCapabilities;
        }

        public WfsServiceIdentification ServiceIdentification
        {
            get;
            private set;
        }

        public WfsFeatureTypes FeatureTypes
        {
            get;
            private set;
        }

        public WfsFilterCapabilities FilterCapabilities
        {
            get;
            private set;
        }
    }

    public class WfsFeatureType
    {
        /// <summary>
        /// Each nested collection may be null when its section is missing from the capabilities
        /// document.
        /// </summary>
        public WfsFeatureType(string name, string title,
            string @abstract,
            WfsSRS defaultSRS,
            WfsOtherSRS otherSRS,
            WfsOperations operations,
            WfsOutputFormats outputFormats,
            WfsWGS84BoundingBoxes wgs84BoundingBoxes,
            WfsLatLongBoundingBoxes latLongBoundingBoxes)
        {
            Name = name;
            Title = title;
            Abstract = @abstract;
            DefaultSRS = defaultSRS;
            OtherSRS = otherSRS;
            Operations = operations;
            OutputFormats = outputFormats;
            WGS84BoundingBoxes = wgs84BoundingBoxes;
            LatLongBoundingBoxes = latLongBoundingBoxes;
        }

        public string Name
        {
            get;
            private set;
        }

        public string Title
        {
            get;
            private set;
        }

        public string Abstract
        {
            get;
            private set;
        }

        /// <summary>
        /// Typed as the base WfsSRS so that it can also hold a WfsNoSRS instance; read IsSRS before
        /// relying on Uri.
        /// </summary>
        public WfsSRS DefaultSRS
        {
            get;
            private set;
        }

        public WfsOtherSRS OtherSRS
        {
            get;
            private set;
        }

        /// <summary>
        /// Operations listed for this one feature type, separate from the OperationTypes kept on
        /// WfsFeatureTypes.
        /// </summary>
        public WfsOperations Operations
        {
            get;
            private set;
        }

        public WfsOutputFormats OutputFormats
        {
            get;
            private set;
        }

        /// <summary>
        /// WGS84 and lat-long boxes are kept in separate lists, and either list may be empty or
        /// null independently of the other.
        /// </summary>
        public WfsWGS84BoundingBoxes WGS84BoundingBoxes
        {
            get;
            private set;
        }

        public WfsLatLongBoundingBoxes LatLongBoundingBoxes
        {
            get;
            private set;
        }
    }

    public class WfsFeatureTypes
    {
        /// <summary>
        /// Leaves Items and OperationTypes null, so callers must check before enumerating.
        /// </summary>
        public WfsFeatureTypes()
        {

        }

        /// <summary>
        /// Both arguments are stored by reference, so later changes to the caller's list show
        /// through Items.
        /// </summary>
        public WfsFeatureTypes(List<WfsFeatureType> featureTypes, WfsOperations operationTypes)
        {
            Items = featureTypes;
            OperationTypes = operationTypes;
        }

        public List<WfsFeatureType> Items
        {
            get;
            private set;
        }

        /// <summary>
        /// Operations at the level of the whole feature type list, as opposed to each
        /// WfsFeatureType's own Operations.
        /// </summary>
        public WfsOperations OperationTypes
        {
            get;
            private set;
        }
    }

    public class WfsFilterCapabilities
    {
        /// <summary>
        /// The three parts are stored unchecked; any of them may be null when the caller passes
        /// null.
        /// </summary>
        public WfsFilterCapabilities(WfsCapabilityIds capabilityIds, WfsScalarCapabilitiesType scalarCapabilities, WfsSpatialCapabilitiesType spatialCapabilities)
        {
            CapabilityIds = capabilityIds;
            ScalarCapabilities = scalarCapabilities;
            SpatialCapabilities = spatialCapabilities;
        }

        public WfsCapabilityIds CapabilityIds
        {
            get;
            private set;
        }

        public WfsScalarCapabilitiesType ScalarCapabilities
        {
            get;
            private set;
        }

        public WfsSpatialCapabilitiesType SpatialCapabilities
        {
            get;
            private set;
        }
    }

    public class WfsFormat
    {
        /// <summary>
        /// The format string is kept exactly as passed, with no trimming or validation.
        /// </summary>
        public WfsFormat(string format)
        {
            Format = format;
        }

        public string Format
        {
            get;
            private set;
        }
    }


    /// <summary>
    /// Stands for a feature type with no usable SRS; it has no URI, and callers should check IsSRS
    /// before reading Uri.
    /// </summary>
    public class WfsNoSRS : WfsSRS
    {
        /// <summary>
        /// Always false; Uri stays null because only the protected parameterless base constructor
        /// runs for this class.
        /// </summary>
        public override bool IsSRS
        {
            get
            {
                return false;
            }
        }
    }

    public class WfsScalarCapabilitiesType
    {
        public WfsScalarCapabilitiesType(WfsComparisonOperators comparisonOperators,
            WfsLogicalOperators logicalOperators)
        {
            ComparisonOperators = comparisonOperators;
            LogicalOperators = logicalOperators;
        }

        public WfsComparisonOperators ComparisonOperators
        {
            get;
            private set;
        }

        public WfsLogicalOperators LogicalOperators
        {
            get;
            private set;
        }
    }

    public class WfsSpatialOperators
    {
        public WfsSpatialOperators(List<WfsSpatialOperator> spatialOperators)
        {
            // The list is stored by reference, not copied.
            Items = spatialOperators;
        }

        public List<WfsSpatialOperator> Items
        {
            get;
            private set;
        }
    }

    public class WfsSRS
    {
        /// <summary>
        /// Virtual so that WfsNoSRS can report false; the base returns true for any instance made
        /// through the public constructor, even one built with a null Uri.
        /// </summary>
        public virtual bool IsSRS
        {
            get { return true; }
        }

        /// <summary>
        /// Protected so that only subclasses such as WfsNoSRS can build an instance without a URI.
        /// </summary>
        protected WfsSRS()
        { }

        /// <summary>
        /// The URI is stored as given; a null is not rejected.
        /// </summary>
        public WfsSRS(System.Uri uri)
        {
            // No format check is made here, so a relative or null Uri is kept as it is.
            Uri = uri;
        }

        public System.Uri Uri
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Adds nothing to WfsBoundingBox; it exists so that WGS84 boxes can be told apart by type.
    /// </summary>
    public class WfsWGS84BoundingBox : WfsBoundingBox
    {
        /// <summary>
        /// All four strings go unchanged to the WfsBoundingBox constructor; this subclass adds no
        /// parsing or checks of its own.
        /// </summary>
        public WfsWGS84BoundingBox(string crs, string dimensions, string lowerCorner, string upperCorner)
            : base(crs, dimensions, lowerCorner, upperCorner)
        {

        }
    }  

    public class WfsWGS84BoundingBoxes
    {
        public WfsWGS84BoundingBoxes(List<WfsWGS84BoundingBox> wgs84BoundingBoxes)
        {
            // The list is kept by reference, so edits made by the caller after construction appear
            // in Items.
            Items = wgs84BoundingBoxes;
        }

        public List<WfsWGS84BoundingBox> Items
        {
            get;
            private set;
        }
    }  
}
