/*
 * Pairs an attribute name with its value, which is typed as object so it can hold any kind of
 * value.
 */
using System.Runtime.Serialization;

namespace QuaviRa.ERP.MDM.Models
{
    [DataContract]
    public class AttributeValueModel
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public object Value { get; set; }
    }
}
