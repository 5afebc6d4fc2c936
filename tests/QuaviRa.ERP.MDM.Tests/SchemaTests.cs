/*
 * Exercises the object, attribute and translation definitions the service keeps, through the same
 * shared channel as the item tests. It covers creation rules for missing tables and duplicate
 * names, updates, deletes with their cascade, and the order lists come back in. Objects get unique
 * names from ServiceFixture.NewObject and attributes get fresh ids, so all tests can share one
 * database. Assertions on lists either pick out their own entries by id or name, or check the
 * ordering of the whole list. One test reads MDMDbDataContext directly to see rows the service no
 * longer returns.
 */
using QuaviRa.ERP.MDM.Data;
using QuaviRa.ERP.MDM.Models;
using QuaviRa.ERP.MDM.WCF;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace QuaviRa.ERP.MDM.Tests
{
    /// <summary>
    /// Shares ServiceFixture, with its single session and databases, with ItemTests.
    /// </summary>
    [Collection("service")]
    public class SchemaTests
    {
        private readonly IMDMReferentialService _service;

        public SchemaTests(ServiceFixture fixture)
        {
            _service = fixture.Service;
        }

        /// <summary>
        /// Position sets PositionMenu for the ordering test. The table defaults to Country, which
        /// the fixture creates.
        /// </summary>
        private ObjectEntryModel createObject(int position = 0)
        {
            var obj = ServiceFixture.NewObject(position);
            _service.CreateObjectIfNotExists(obj, "tester");
            return obj;
        }

        /// <summary>
        /// Adds a plain string attribute with a fresh id, for tests where only its existence or
        /// name matters.
        /// </summary>
        private AttributeEntryModel addAttribute(ObjectEntryModel obj, string name)
        {
            var attribute = new AttributeEntryModel { Id = Guid.NewGuid(), Name = name, Type = "string" };
            _service.AddAttributeToObject(obj, attribute, "tester");
            return attribute;
        }

        [Fact]
        public void Object_whose_table_is_missing_is_not_created_and_the_error_is_logged()
        {
            // Trace listeners are process-wide, and the hosted service runs in this process, so
            // anything logged while this listener is attached lands in log.
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            // The organization database has no table named MissingTable, so creating this object
            // must be refused.
            var obj = ServiceFixture.NewObject(table: "MissingTable");
            _service.CreateObjectIfNotExists(obj, "tester");
            var found = _service.GetObjectTypeByName(obj.Name);
            // Detached before asserting so that later tests do not write into this log.
            Trace.Listeners.Remove(listener);

            Assert.Null(found);
            // The listener writes a Trace error event with the word Error, and the message must
            // name the missing table.
            Assert.Contains("Error", log.ToString());
            Assert.Contains("MissingTable", log.ToString());
        }

        [Fact]
        public void Object_is_created_updated_listed_and_deleted()
        {
            var obj = createObject();
            // The stored definition keeps the table name given at creation.
            Assert.Equal("Country", _service.GetObjectTypeByName(obj.Name).TableName);

            obj.Description = "changed";
            _service.UpdateObjectEntry(obj, "tester");
            Assert.Equal("changed", _service.ListAllObjects().Single(x => x.Id == obj.Id).Description);

            // After deletion, a lookup by name returns null rather than throwing.
            _service.DeleteObjectEntry(obj, "tester");
            Assert.Null(_service.GetObjectTypeByName(obj.Name));
        }

        [Fact]
        public void Update_creates_an_unknown_object_and_create_leaves_an_existing_name_alone()
        {
            var obj = ServiceFixture.NewObject();
            // UpdateObjectEntry on an id the service does not know creates the object.
            _service.UpdateObjectEntry(obj, "tester");
            var sameName = ServiceFixture.NewObject();
            sameName.Name = obj.Name;
            sameName.Description = "other";
            // Same name but a different id and description: create must leave the first object
            // untouched. One entry therefore remains, with the first id and the NewObject default
            // description test.
            _service.CreateObjectIfNotExists(sameName, "tester");

            var stored = Assert.Single(_service.ListAllObjects(), x => x.Name == obj.Name);
            Assert.Equal(obj.Id, stored.Id);
            Assert.Equal("test", stored.Description);
        }

        [Fact]
        public void Object_translation_is_added_by_language_code_and_updated()
        {
            var obj = createObject();
            // The translation is identified by LanguageCode, and the update changes only
            // ListViewTitle.
            var translation = new ObjectTranslationModel { Id = Guid.NewGuid(), ObjectId = obj.Id, LanguageCode = "en", ListViewTitle = "Countries" };
            _service.AddObjectTranslation(translation, "tester");
            translation.ListViewTitle = "All countries";
            _service.UpdateObjectEntryTranslation(translation, "tester");

            var stored = Assert.Single(_service.GetObjectTypeByName(obj.Name).Translations);
            Assert.Equal("en", stored.LanguageCode);
            Assert.Equal("All countries", stored.ListViewTitle);
        }

        [Fact]
        public void Attribute_is_added_once_updated_and_deleted()
        {
            var obj = createObject();
            // Every optional field is set, so the round trip of IsRequired, MaxLength, IsComputed
            // and ComputedExpression is checked.
            var attribute = new AttributeEntryModel { Id = Guid.NewGuid(), Name = "Code", Type = "string", IsRequired = true, MaxLength = 10, IsComputed = true, ComputedExpression = "upper(Code)" };
            _service.AddAttributeToObject(obj, attribute, "tester");
            // A second Code on the same object is ignored. The single stored attribute still
            // carries the first one's values, which shows which of the two was kept.
            addAttribute(obj, "Code");

            var stored = Assert.Single(_service.GetAttributesForObject(obj.Id));
            Assert.True(stored.IsRequired);
            Assert.Equal(10, stored.MaxLength);
            Assert.True(stored.IsComputed);
            Assert.Equal("upper(Code)", stored.ComputedExpression);

            // The update is sent from the stored copy, so its id matches, and ListAllAttributes
            // must then show the new values.
            stored.MaxLength = 3;
            stored.IsRequired = false;
            _service.UpdateAttribute(stored, "tester");
            var updated = _service.ListAllAttributes().Single(x => x.Id == attribute.Id);
            Assert.Equal(3, updated.MaxLength);
            Assert.False(updated.IsRequired);

            _service.DeleteAttribute(updated, "tester");
            Assert.Empty(_service.GetAttributesForObject(obj.Id));
        }

        [Fact]
        public void Attribute_translation_is_added_once_updated_and_deleted()
        {
            var obj = createObject();
            var attribute = addAttribute(obj, "Code");
            var translation = new AttributeTranslationModel { Id = Guid.NewGuid(), AttributeId = attribute.Id, Language = "fr", FormLabel = "Code" };
            _service.AddAttributeTranslation(translation, "tester");
            // Same attribute and language fr with a new id: no second translation may be added.
            _service.AddAttributeTranslation(new AttributeTranslationModel { Id = Guid.NewGuid(), AttributeId = attribute.Id, Language = "fr", FormLabel = "Code" }, "tester");
            Assert.Single(_service.GetAttributesForObject(obj.Id).Single().AttributeTranslations);

            // An update may change the language itself, not only the label.
            translation.Language = "en";
            translation.FormLabel = "Country code";
            _service.UpdateAttributeTranslation(translation, "tester");
            var stored = Assert.Single(_service.ListAllAttributes().Single(x => x.Id == attribute.Id).AttributeTranslations);
            Assert.Equal("en", stored.Language);
            Assert.Equal("Country code", stored.FormLabel);

            // Deletion takes only the translation's id.
            _service.DeleteAttributeTranslation(translation.Id, "tester");
            Assert.Empty(_service.GetAttributesForObject(obj.Id).Single().AttributeTranslations);
        }

        [Fact]
        public void Deleting_an_object_takes_its_attributes_and_translations()
        {
            var obj = createObject();
            var attribute = addAttribute(obj, "Code");
            _service.AddAttributeTranslation(new AttributeTranslationModel { Id = Guid.NewGuid(), AttributeId = attribute.Id, Language = "fr", FormLabel = "Code" }, "tester");
            _service.AddObjectTranslation(new ObjectTranslationModel { Id = Guid.NewGuid(), ObjectId = obj.Id, LanguageCode = "fr", ListViewTitle = "Pays" }, "tester");
            // Only the object is deleted, yet its attribute, that attribute's translation and the
            // object's translation must all go with it.
            _service.DeleteObjectEntry(obj, "tester");

            Assert.DoesNotContain(_service.ListAllAttributes(), x => x.Id == attribute.Id);
            // Translation rows are no longer reachable through a deleted attribute, so the tables
            // are read directly through the data context.
            using (var db = new MDMDbDataContext())
            {
                Assert.False(db.Translation.Any(x => x.AttributeId == attribute.Id));
                Assert.False(db.Object_Translation.Any(x => x.ObjectId == obj.Id));
            }
        }

        [Fact]
        public void Objects_come_by_menu_position_attributes_and_languages_by_name()
        {
            // Position 20 is created before position 10, so a list in creation order would fail
            // the check.
            var obj = createObject(20);
            createObject(10);
            // Zeta is added before Alpha for the same reason.
            addAttribute(obj, "Zeta");
            addAttribute(obj, "Alpha");

            var positions = _service.ListAllObjects().Select(x => x.PositionMenu).ToList();
            // Other tests' objects are in the list too, so the check is that the list equals its
            // own ascending sort, not fixed values.
            Assert.Equal(positions.OrderBy(x => x), positions);
            var names = _service.ListAllAttributes().Select(x => x.Name).ToList();
            // Ordinal comparison sorts upper-case names before lower-case ones.
            Assert.Equal(names.OrderBy(x => x, StringComparer.Ordinal), names);
            // The languages list must be exactly en, then fr.
            Assert.Equal(new[] { "en", "fr" }, _service.GetLanguages().Select(x => x.LanguageCode));
        }
    }
}
