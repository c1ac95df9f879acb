/*
 * A GML multi-surface: a reference-system name plus its surface members. It has no points of its
 * own, so flattening passes through to the members.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlMultiSurface : GmlGeometric
    {
        public string SRSName { get; private set; }

        public GmlSurfaceMembers SurfaceMembers { get; private set; }

        public override bool IsMultiSurface
        {
            get { return true; }
        }
       
        public GmlMultiSurface(string srsName, GmlSurfaceMembers surfaceMembers)
        {
            SRSName = srsName;
            SurfaceMembers = surfaceMembers;
        }

        /// <summary>
        /// SurfaceMembers must be non-null, or this call throws.
        /// </summary>
        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            return SurfaceMembers.GetGeometricWithPoints();
        }
    }
}
