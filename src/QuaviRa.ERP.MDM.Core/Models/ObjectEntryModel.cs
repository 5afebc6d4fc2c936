using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaviRa.ERP.MDM.Models
{
    /// <summary>
    /// An entry in the database
    /// </summary>
    [DataContract]
    public class ObjectEntryModel
    {

        /// <summary>
        /// Id of the object
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Name of the object
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// description of the object
        /// </summary>
        [DataMember]
        public string  Description { get; set; }

        /// <summary>
        /// Name of the TableName of the Object
        /// </summary>
        [DataMember]
        public string TableName { get; set; }

        /// <summary>
        /// Translation of the object
        /// </summary>
        [DataMember]
        public List<ObjectTranslationModel> Translations { get; set; }

        /// <summary>
        /// Get the Object position property
        /// </summary>
        [DataMember]
        public int PositionMenu { get; set; }

        /// <summary>
        /// Get the Object Insert event Handler
        /// </summary>
        [DataMember]
        public string TriggerOnInsert { get; set; }

        /// <summary>
        /// Set the Object Update event Handler
        /// </summary>
        [DataMember]
        public string TriggerOnUpdate { get; set; }

        /// <summary>
        /// Set the Object Delete Action event Handler
        /// </summary>
        [DataMember]
        public string TriggerOnDelete { get; set; }
    }
}
