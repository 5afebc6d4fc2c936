/*
 * Stores and reads master-data schema metadata: object entries with their table name, trigger
 * settings and menu position, the attributes of each object, and per-language translations for
 * both. Every public method except ExistsTargetTable opens its own MDMDbDataContext in a using
 * block, so no tracked entities or pending changes carry over between calls. Writes queue rows
 * with InsertOnSubmit or DeleteOnSubmit, or edit loaded entities, and then persist them with
 * SubmitChanges. Read methods copy entity rows into model objects and attach translations with one
 * extra query per object or attribute. Translations refer to languages by id, and language codes
 * from the models are resolved to those ids before saving.
 */
using QuaviRa.DataAccess.Client;
using QuaviRa.ERP.MDM.Models;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace QuaviRa.ERP.MDM.Data
{
    /// <summary>
    /// Repository over the schema tables; it holds no state besides the injected client, so calls
    /// do not depend on each other's order.
    /// </summary>
    public class SchemaRepository
    {
        // dependency injection for use of data access client
        private IDataAccessClient _client;

        /// <summary>
        /// The client stored here is used only by ExistsTargetTable; all other methods go through
        /// their own data context.
        /// </summary>
        public SchemaRepository(IDataAccessClient client)
        {
            _client = client;
        }



        #region Schema
        /// <summary>
        /// Checks whether an object already exists based on its name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ExistObject(string name)
        {
            // The context is disposed when the method returns, so the result is computed and
            // returned inside the block.
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // True when at least one object entry has exactly this name; the comparison runs
                // as SQL in the database.
                return db.ObjectEntries.FirstOrDefault(x => x.Name == name) != null;
            }
        }
        /// <summary>
        /// Inserts a new object
        /// </summary>
        /// <param name="obj"></param>
        public void CreateObject(ObjectEntryModel obj)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // The Id comes from the caller's model, so it must be set before the call. The
                // name is not checked here, which leaves it to the caller to use ExistObject
                // first, and any translations on the model are not saved by this method.
                db.ObjectEntries.InsertOnSubmit(new ObjectEntry
                {
                    Id = obj.Id,
                    Name = obj.Name,
                    Description = obj.Description,
                    TableName = obj.TableName,
                    TriggerOnInsert = obj.TriggerOnInsert,
                    TriggerOnUpdate = obj.TriggerOnUpdate,
                    TriggerOnDelete = obj.TriggerOnDelete,
                    PositionMenu = obj.PositionMenu
                });
                // Nothing is written until SubmitChanges; if it throws, the context is still
                // disposed and the insert is discarded.
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// Checks whether a table exists on the selected database
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool ExistsTargetTable(string tableName)
        {
            try
            {
                // The table name is joined into SQL text, so only word characters, dots and square
                // brackets are accepted. For example, "dbo.[Customer]" passes, while "dbo.Customer
                // Orders" fails because of the space. A null name returns false instead of
                // throwing.
                if (tableName == null || !Regex.IsMatch(tableName, @"^[\w\.\[\]]+$"))
                {
                    return false;
                }
                // The count itself is discarded; the only signal is whether the command runs. Any
                // exception from the client, such as a missing table or a failed connection, is
                // turned into false by the catch below.
                _client.ExecuteCommand("Select Count(*) FROM " + tableName);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Lists the object entry that has a given name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ObjectEntryModel GetObjectTypeByName(string name)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // Any is checked first so that an unknown name returns null instead of passing a
                // null entry into parseObjectToModel; the row is then read again with
                // FirstOrDefault, which costs two queries.
                if (db.ObjectEntries.Any(x => x.Name == name))
                {
                    ObjectEntry obj = db.ObjectEntries.FirstOrDefault(x => x.Name == name);
                    return parseObjectToModel(db, obj);
                }
                return null;
            }
        }
        
        /// <summary>
        /// Converts a data repository object into a usable model object
        /// </summary>
        /// <param name="db"></param>
        /// <param name="current"></param>
        /// <returns></returns>
        private static ObjectEntryModel parseObjectToModel(MDMDbDataContext db, ObjectEntry current)
        {
            // Copies the scalar columns, then fills Translations from Object_Translation rows
            // whose ObjectId matches. The passed context must still be open, because the
            // translation query and each language lookup run through it.
            ObjectEntryModel ObjEntry = new ObjectEntryModel
            {
                Id = current.Id,
                Name = current.Name,
                Description = current.Description,
                TableName = current.TableName,
                PositionMenu = current.PositionMenu,
                TriggerOnDelete = current.TriggerOnDelete,
                TriggerOnInsert = current.TriggerOnInsert,
                TriggerOnUpdate = current.TriggerOnUpdate
            };
            // The query is deferred and only runs when the foreach below enumerates it.
            var xObjTranslation = db.Object_Translation.Where(x => x.ObjectId == ObjEntry.Id);
            // A new list is made only if the model left Translations null, so an object with no
            // translation rows still returns an empty list, not null.
            if (ObjEntry.Translations == null)
            {
                ObjEntry.Translations = new List<ObjectTranslationModel>();
            }
            foreach (var objTranslation in xObjTranslation)
            {
                // LanguageCode is read through the Translation_Language navigation, so each row
                // needs a valid language; the model carries the code, not the language id.
                ObjEntry.Translations.Add(new ObjectTranslationModel
                {
                    Id = objTranslation.Id,
                    DeleteConfirmationMessage = objTranslation.DeleteConfirmationMessage,
                    EditViewDescription = objTranslation.EditViewDescription,
                    EditViewTitle = objTranslation.EditViewTitle,
                    InsertViewDescription = objTranslation.InsertViewDescription,
                    InsertViewTitle = objTranslation.InsertViewTitle,
                    LanguageCode = objTranslation.Translation_Language.LanguageCode,
                    ListViewDescription = objTranslation.ListViewDescription,
                    ListViewTitle = objTranslation.ListViewTitle,
                    ObjectId = objTranslation.ObjectId
                });
            }
            return ObjEntry;
        }

        /// <summary>
        /// Add a new attribute to a given object
        /// </summary>
        /// <param name="objName"></param>
        /// <param name="attribute"></param>
        public void AddAttributeToObject(string objName, AttributeEntryModel attribute)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // The object is looked up by name, not by id. If no object has that name, the
                // method returns without doing anything or reporting it.
                var obj = db.ObjectEntries.FirstOrDefault(x => x.Name == objName);
                if (obj != null)
                {
                    // Attribute names must be unique only within one object: the same name can
                    // exist on another object, but a second attribute with the same name on this
                    // object is skipped without an error.
                    if (!db.AttributeEntries.Any(x => x.ObjectId == obj.Id && x.Name == attribute.Name))
                    {
                        // ObjectId is taken from the object found by name, not from the model, so
                        // attribute.ObjectId is ignored when inserting.
                        db.AttributeEntries.InsertOnSubmit(
                            new AttributeEntry
                            {
                                Id = attribute.Id,
                                Name = attribute.Name,
                                ObjectId = obj.Id,
                                PrimaryKey = attribute.PrimaryKey,
                                Type = attribute.Type,
                                ForeignKey = attribute.ForeignKey,
                                ForeignKeyRelation = attribute.ForeignKeyRelation,
                                IsListable = attribute.IsListable,
                                ListColumnIndex = attribute.ListColumnIndex,
                                IsEditable = attribute.IsEditable,
                                IsRequired = attribute.IsRequired,
                                MaxLength = attribute.MaxLength,
                                IsComputed = attribute.IsComputed,
                                ComputedExpression = attribute.ComputedExpression
                            });
                        db.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Lists all the existing objects
        /// </summary>
        /// <returns></returns>
        public List<ObjectEntryModel> ListAllObjects()
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // The entries are loaded into a list ordered by PositionMenu before mapping, so
                // that the translation queries in parseObjectToModel run separately and not while
                // this query is still being read. Output order follows the menu position.
                List<ObjectEntry> objects = db.ObjectEntries.OrderBy(x => x.PositionMenu).ToList();
                return objects.Select(x => parseObjectToModel(db, x)).ToList();
            }
        }
        /// <summary>
        /// Lists all the attributes of a given object
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public List<AttributeEntryModel> GetAttributesForObject(Guid objectId)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // Only attributes of the given object id are loaded; an unknown id gives an empty
                // list.
                List<AttributeEntry> list = db.AttributeEntries.Where(x => x.ObjectId == objectId).ToList();
                List<AttributeEntryModel> results = list.Select(
                    x => new AttributeEntryModel
                    {
                        Id = x.Id,
                        Name = x.Name,
                        ForeignKey = x.ForeignKey,
                        ForeignKeyRelation = x.ForeignKeyRelation,
                        PrimaryKey = x.PrimaryKey,
                        Type = x.Type,
                        IsListable = x.IsListable,
                        ListColumnIndex = x.ListColumnIndex,
                        IsEditable = x.IsEditable,
                        IsRequired = x.IsRequired,
                        MaxLength = x.MaxLength,
                        IsComputed = x.IsComputed,
                        ComputedExpression = x.ComputedExpression,
                        ObjectId = x.ObjectId
                    }).ToList();

                // Translations are loaded with one query per attribute; for example, ten
                // attributes cause ten extra queries plus one language lookup per translation row.
                foreach (var item in results)
                {
                    var xItemTranslation = db.Translation.Where(x => x.AttributeId == item.Id).ToList();
                    // The list is created only when it is null, so an attribute without
                    // translations gets an empty list.
                    if (item.AttributeTranslations == null)
                    {
                        item.AttributeTranslations = new List<AttributeTranslationModel>();
                    }
                    foreach (var translation in xItemTranslation)
                    {
                        item.AttributeTranslations.Add(new AttributeTranslationModel
                       {
                           AttributeId = item.Id,
                           Id = translation.Id,
                           Language = translation.Translation_Language.LanguageCode,
                           FormLabel = translation.FormLabel,
                           ListLabel = translation.ListLabel,
                           FormEditToolTip = translation.FormEditToolTip
                       });
                    }
                }
                return results;
            }
        }
        /// <summary>
        /// Adds a new language of a givem object
        /// </summary>
        /// <param name="otm"></param>
        public void AddObjectTranslation(ObjectTranslationModel otm, string userIdentity)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // The model's LanguageCode must exist in Translation_Language. For an unknown
                // code, FirstOrDefault returns null and reading Id throws before anything is
                // queued. No check is made for an existing translation of the same object and
                // language.
                db.Object_Translation.InsertOnSubmit(new Object_Translation
                {
                    Id = otm.Id,
                    DeleteConfirmationMessage = otm.DeleteConfirmationMessage,
                    EditViewDescription = otm.EditViewDescription,
                    EditViewTitle = otm.EditViewTitle,
                    InsertViewDescription = otm.InsertViewDescription,
                    InsertViewTitle = otm.InsertViewTitle,
                    LanguageId = db.Translation_Language.FirstOrDefault(x => x.LanguageCode == otm.LanguageCode).Id,
                    ListViewDescription = otm.ListViewDescription,
                    ListViewTitle = otm.ListViewTitle,
                    ObjectId = otm.ObjectId
                });
                // userIdentity is not used in the saved row; only the model's values are stored.
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// Adds a translation to an attribute
        /// </summary>
        /// <param name="atm"></param>
        public void AddAttributeTranslation(AttributeTranslationModel atm, string userIdentity)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // The language code is resolved to its id first, since the duplicate check and the
                // new row both use the id; an unknown code throws here.
                Guid languageId = db.Translation_Language.FirstOrDefault(x => x.LanguageCode == atm.Language).Id;
                // A row counts as a duplicate only if attribute, language and form label all
                // match. For example, a second "de" entry with a different FormLabel is still
                // inserted, while an exact repeat is skipped silently.
                if (!db.Translation.Any(x => x.AttributeId == atm.AttributeId && x.LanguageId == languageId && x.FormLabel == atm.FormLabel) )
                {
                    db.Translation.InsertOnSubmit(new Translation
                    {
                        Id = atm.Id,
                        AttributeId = atm.AttributeId,
                        FormEditToolTip = atm.FormEditToolTip,
                        FormLabel = atm.FormLabel,
                        LanguageId = languageId,
                        ListLabel = atm.ListLabel
                    });
                    db.SubmitChanges();
                }
            }
        }
        /// <summary>
        /// Updates an object entry
        /// </summary>
        /// <param name="obj"></param>
        public void UpdateObject(ObjectEntryModel obj, string userName)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // The entry is found by Id, so the model must carry an existing Id; if none
                // matches, setting Name on the null result throws. Renaming does not check the
                // name against other objects.
                ObjectEntry objEntry = db.ObjectEntries.FirstOrDefault(x => x.Id == obj.Id);
                objEntry.Name = obj.Name;
                objEntry.Description = obj.Description;
                objEntry.TableName = obj.TableName;
                objEntry.TriggerOnInsert = obj.TriggerOnInsert;
                objEntry.TriggerOnUpdate = obj.TriggerOnUpdate;
                objEntry.TriggerOnDelete = obj.TriggerOnDelete;
                objEntry.PositionMenu = obj.PositionMenu;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Deletes an object entry
        /// </summary>
        /// <param name="obj"></param>
        public void DeleteObject(ObjectEntryModel obj, string userName)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // Looked up by Id only; other fields of the passed model are not compared.
                ObjectEntry entry = db.ObjectEntries.FirstOrDefault(x => x.Id == obj.Id);
                db.ObjectEntries.DeleteOnSubmit(entry);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// List all available languages
        /// </summary>
        public List<TranslationLanguageModel> GetLanguages()
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // Languages are returned in alphabetical order of LanguageName, with the id, code
                // and name copied for each.
                List<Translation_Language> xEntries = db.Translation_Language.OrderBy(x=>x.LanguageName).ToList();
                List<TranslationLanguageModel> results = new List<TranslationLanguageModel>();
                foreach (var entry in xEntries)
                {
                    results.Add(new TranslationLanguageModel
                    {
                        Id = entry.Id,
                        LanguageCode = entry.LanguageCode,
                        LanguageName = entry.LanguageName
                    });
                }
                return results;
            }
        }

        /// <summary>
        /// Updates the information on an object translation
        /// </summary>
        /// <param name="otm"></param>
        public void UpdateObjectEntryTranslation(ObjectTranslationModel otm)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // Only the display texts are updated; LanguageId and ObjectId stay as stored, so
                // to move a translation to another language it must be deleted and added again.
                Object_Translation xOTM = db.Object_Translation.FirstOrDefault(x => x.Id == otm.Id);
                xOTM.DeleteConfirmationMessage = otm.DeleteConfirmationMessage;
                xOTM.EditViewDescription = otm.EditViewDescription;
                xOTM.EditViewTitle = otm.EditViewTitle;
                xOTM.InsertViewDescription = otm.InsertViewDescription;
                xOTM.InsertViewTitle = otm.InsertViewTitle;
                xOTM.ListViewDescription = otm.ListViewDescription;
                xOTM.ListViewTitle = otm.ListViewTitle;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Updates an attribute
        /// </summary>
        /// <param name="attribute"></param>
        public void UpdateAttribute(AttributeEntryModel attribute)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // ObjectId is not changed, so an update cannot move an attribute to another
                // object. The name is not checked against the object's other attributes here,
                // unlike in AddAttributeToObject.
                AttributeEntry xEntry = db.AttributeEntries.FirstOrDefault(x => x.Id == attribute.Id);
                xEntry.Name = attribute.Name;
                xEntry.PrimaryKey = attribute.PrimaryKey;
                xEntry.Type = attribute.Type;
                xEntry.ForeignKey = attribute.ForeignKey;
                xEntry.ForeignKeyRelation = attribute.ForeignKeyRelation;
                xEntry.IsListable = attribute.IsListable;
                xEntry.ListColumnIndex = attribute.ListColumnIndex;
                xEntry.IsEditable = attribute.IsEditable;
                xEntry.IsRequired = attribute.IsRequired;
                xEntry.MaxLength = attribute.MaxLength;
                xEntry.IsComputed = attribute.IsComputed;
                xEntry.ComputedExpression = attribute.ComputedExpression;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// Deletes the attribute row with the model's Id; the model's other fields are not used.
        /// </summary>
        public void DeleteAttribute(AttributeEntryModel attribute)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // An Id that matches no row gives null here.
                AttributeEntry xEntry = db.AttributeEntries.FirstOrDefault(x => x.Id == attribute.Id);
                db.AttributeEntries.DeleteOnSubmit(xEntry);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Unlike object translations, this update can also change the language, because the code
        /// is resolved again and written to LanguageId.
        /// </summary>
        public void UpdateAttributeTranslation(AttributeTranslationModel atm)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // Resolved before the translation is loaded, so an unknown language code throws
                // before any field is changed.
                Guid languageId = db.Translation_Language.FirstOrDefault(x => x.LanguageCode == atm.Language).Id;

                // AttributeId is kept as stored. The duplicate check from AddAttributeTranslation
                // is not applied, so an update can create a row that matches another on attribute,
                // language and label.
                Translation translation = db.Translation.FirstOrDefault(x => x.Id == atm.Id);
                translation.FormEditToolTip = atm.FormEditToolTip;
                translation.FormLabel = atm.FormLabel;
                translation.LanguageId = languageId;
                translation.ListLabel = atm.ListLabel;

                db.SubmitChanges();
            }
        }
        /// <summary>
        /// List all atributes available
        /// </summary>
        /// <returns></returns>
        public List<AttributeEntryModel> ListAllAttributes()
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // Attributes from all objects are returned in one list sorted by Name, with
                // ObjectId telling them apart. Mapping and translation loading match
                // GetAttributesForObject.
                List<AttributeEntry> list = db.AttributeEntries.OrderBy(x => x.Name).ToList();
                List<AttributeEntryModel> results = list.Select(
                    x => new AttributeEntryModel
                    {
                        Id = x.Id,
                        Name = x.Name,
                        ForeignKey = x.ForeignKey,
                        ForeignKeyRelation = x.ForeignKeyRelation,
                        PrimaryKey = x.PrimaryKey,
                        Type = x.Type,
                        IsListable = x.IsListable,
                        ListColumnIndex = x.ListColumnIndex,
                        IsEditable = x.IsEditable,
                        IsRequired = x.IsRequired,
                        MaxLength = x.MaxLength,
                        IsComputed = x.IsComputed,
                        ComputedExpression = x.ComputedExpression,
                        ObjectId = x.ObjectId
                    }).ToList();

                // As above, one translation query runs per attribute, so the cost grows with the
                // total number of attributes in the schema.
                foreach (var item in results)
                {
                    var xItemTranslation = db.Translation.Where(x => x.AttributeId == item.Id).ToList();
                    if (item.AttributeTranslations == null)
                    {
                        item.AttributeTranslations = new List<AttributeTranslationModel>();
                    }
                    foreach (var translation in xItemTranslation)
                    {
                        item.AttributeTranslations.Add(new AttributeTranslationModel
                        {
                            AttributeId = item.Id,
                            Id = translation.Id,
                            Language = translation.Translation_Language.LanguageCode,
                            FormLabel = translation.FormLabel,
                            ListLabel = translation.ListLabel,
                            FormEditToolTip = translation.FormEditToolTip
                        });
                    }
                }
                return results;
            }
        }
        /// <summary>
        /// Removes a single attribute translation by its own id, not by attribute and language.
        /// </summary>
        public void DeleteAttributeTranslation(Guid id)
        {
            using (MDMDbDataContext db = new MDMDbDataContext())
            {
                // The id must match a stored row; no lookup is made through the attribute or the
                // language.
                Translation entry = db.Translation.FirstOrDefault(x => x.Id == id);
                db.Translation.DeleteOnSubmit(entry);
                db.SubmitChanges();
            }
        }
        #endregion
    }
}
