using System;
using System.Xml.Serialization;

namespace GdtShapeIO
{
    /// <summary>
    /// One field of a generic data table: its name, type (String, Int32 or Double), length, whether
    /// it is the label field, and, on an entity, its value.
    /// </summary>
    [Serializable]
    public class GenericDataRow
    {
        public string Name { get; set; } = "";

        [XmlIgnore]
        public Type Type { get; set; } = typeof(string);

        /// <summary>The type as written in the .xgdt file ("System.String", "System.Int32", "System.Double").</summary>
        [XmlElement("Type")]
        public string TypeName
        {
            get { return Type.FullName; }
            set { Type = Type.GetType(value) ?? typeof(string); }
        }

        public int Length { get; set; }

        public bool IsTagField { get; set; }

        public object value { get; set; }

        /// <summary>
        /// The value as the field's type: an empty or unreadable number is -9999, the value the
        /// forms show as an empty cell.
        /// </summary>
        internal object TypedValue()
        {
            string s = value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture);
            if (Type == typeof(int))
            {
                if (value is int) return value;
                int i;
                return int.TryParse(s, out i) ? i : -9999;
            }
            if (Type == typeof(double))
            {
                if (value is double) return value;
                double d;
                return double.TryParse(s, out d) ? d : -9999d;
            }
            return s;
        }
    }
}
