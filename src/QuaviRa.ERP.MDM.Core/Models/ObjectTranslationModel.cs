/*
 * Per-language titles, descriptions and delete confirmation message for one object's insert, edit
 * and list views; ObjectEntryModel.Translations holds a list of these, each tagged with its
 * language code.
 */
using System;
using System.Runtime.Serialization;

namespace QuaviRa.ERP.MDM.Models
{
    [DataContract]
    public class ObjectTranslationModel
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ObjectId { get; set; }

        /// <summary>
        /// This property is named like TranslationLanguageModel.LanguageCode, while attribute
        /// translations call the same kind of value Language.
        /// </summary>
        [DataMember]
        public string LanguageCode { get; set; }

        [DataMember]
        public string InsertViewTitle { get; set; }

        [DataMember]
        public string EditViewTitle { get; set; }

        [DataMember]
        public string ListViewTitle { get; set; }

        [DataMember]
        public string InsertViewDescription { get; set; }

        [DataMember]
        public string EditViewDescription { get; set; }

        [DataMember]
        public string ListViewDescription { get; set; }

        [DataMember]
        public string DeleteConfirmationMessage { get; set; }
    }
}
