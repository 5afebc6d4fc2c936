/*
 * Describes one language that translations can use, as a language code paired with a readable
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace QuaviRa.ERP.MDM.Models
{
    [DataContract]
    public class TranslationLanguageModel
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string LanguageCode { get; set; }

        [DataMember]
        public string LanguageName { get; set; }
    }
}
