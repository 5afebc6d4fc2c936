/*
 * Per-language form label, list label and edit tooltip for one attribute;
 * AttributeEntryModel.AttributeTranslations holds a list of these.
 */
using System;
using System.Runtime.Serialization;

namespace QuaviRa.ERP.MDM.Models
{
    [DataContract]
    public class AttributeTranslationModel
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid AttributeId { get; set; }

        /// <summary>
        /// Language is free text, and nothing here checks it against TranslationLanguageModel
        /// codes.
        /// </summary>
        [DataMember]
        public string Language { get; set; }

        [DataMember]
        public string FormLabel { get; set; }

        [DataMember]
        public string ListLabel { get; set; }

        [DataMember]
        public string FormEditToolTip { get; set; }
    }
}
