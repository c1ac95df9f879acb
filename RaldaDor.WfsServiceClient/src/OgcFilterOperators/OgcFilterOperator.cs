/*
 * Base for OGC filter operators. Each operator renders itself as an XElement and reports whether
 * it is spatial or scalar and whether a property name is set. SetProperty is internal, so the
 * property can only be assigned from inside this assembly.
 */
using System.Xml.Linq;

namespace RaldaDor.WfsServiceClient.OgcFilterOperators
{
    public abstract class OgcFilterOperator
    {
        public virtual bool IsSpatial { get { return false; } }
        public virtual bool IsScalar { get { return false; } }

        internal abstract void SetProperty(string property);

        public abstract XElement BuildXElement();
        public abstract bool HasProperty { get; }
    }
}
