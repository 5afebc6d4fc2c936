using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaviRa.ERP.MDM.Models
{
    /// <summary>
    /// An entry in the database
    /// </summary>
    [DataContract]
    public class AttributeEntryModel
    {
        /// <summary>
        /// Id of the attribute
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Name of the attribute
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Type of the attribute
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Indicates if the attribute is a primary key
        /// Primary keys cannot be added and are filled by the system
        /// </summary>
        [DataMember]
        public bool PrimaryKey { get; set; }

        /// <summary>
        /// Indicates if the attribute is a foreign key
        /// If true, always set a foreign key relation
        /// </summary>
        [DataMember]
        public bool ForeignKey { get; set; }

        /// <summary>
        /// Name of the tabel wich contains the 
        /// related foreign key
        /// </summary>
        [DataMember]
        public string ForeignKeyRelation { get; set; }

        /// <summary>
        /// Indicates if the attribute is visible
        /// at list level views
        /// </summary>
        [DataMember]
        public bool IsListable { get; set; }

        /// <summary>
        /// If IsListable is set at true
        /// Listable colomn is not null
        /// </summary>
        [DataMember]
        public int? ListColumnIndex { get; set; }

        /// <summary>
        /// Is the attribute editable by the user !
        /// </summary>
        [DataMember]
        public bool IsEditable { get; set; }

        /// <summary>
        /// Iindicates if the attribute has a calculated value
        /// </summary>
        [DataMember]
        public bool IsComputed { get; set; }

        /// <summary>
        /// Computed Expression of the attribute Value
        /// </summary>
        [DataMember]
        public string ComputedExpression
        {
            // Plain auto-property with no checks: nothing here keeps it in step with IsComputed,
            // so callers must set both together. The expression is carried as an opaque string and
            // is never parsed or evaluated by this model. Because the class is a DataContract,
            // only DataMember members are serialized, and the member name is the wire name, so
            // renaming it breaks existing clients.
            get; set;
        }

        /// <summary>
        /// Attributes of the Model which contains the translations
        /// </summary>
        [DataMember]
        public List<AttributeTranslationModel> AttributeTranslations { get; set; }

        /// <summary>
        /// Required flag
        /// This flag will specify to the Application server that the
        /// input for this attribute is not allowed to be null
        /// </summary>
        [DataMember]
        public bool IsRequired { get; set; }

        /// <summary>
        /// MaxLength for Sql Server indeptherence
        /// </summary>
        [DataMember]
        public int? MaxLength { get; set; }

        /// <summary>
        /// Id of the object related to the attribute
        /// </summary>
        [DataMember]
        public Guid ObjectId { get; set; }
    }
}
