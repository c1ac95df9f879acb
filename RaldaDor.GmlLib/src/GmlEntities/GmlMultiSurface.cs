/*
 * A collection of surfaces with a text srsName. HasGeometricPoints stays false, so callers descend
 * into it.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlMultiSurface : GmlGeometric
    {
        public string SRSName { get; private set; }
        public GmlSurfaceMembers SurfaceMembers { get; private set; }
        public override bool IsMultiSurface {  get { return true; } }
        public GmlMultiSurface(string srsName, GmlSurfaceMembers surfaceMembers)
        {
            SRSName = srsName;
            SurfaceMembers = surfaceMembers;
        }

        /// <summary>
        /// Flattening is handed to SurfaceMembers, which must be non-null.
        /// </summary>
        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            return SurfaceMembers.GetGeometricWithPoints();
        }
    }
}
