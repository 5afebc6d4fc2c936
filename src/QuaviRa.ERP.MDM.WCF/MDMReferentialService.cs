/*
 * Exposes a session-based WCF service that manages reference-data object types, their attributes
 * and translations, and the rows of the tables those types map to. A session must start with
 * InitializeSession, which builds the data-access client that the other operations read from the
 * shared _client field. Schema operations wrap that client in a new SchemaRepository on each call.
 * Row operations resolve the object type by name to find its table and then call the client
 * directly. Inserts, updates and deletes may then run a configured trigger method, loaded by
 * reflection from a whitelisted assembly, and GetData screens client-supplied filter and sort text
 * against the table's columns before querying.
 */
using QuaviRa.DataAccess;
using QuaviRa.DataAccess.Client;
using QuaviRa.ERP.MDM.Data;
using QuaviRa.ERP.MDM.Models;
using System;
using System.Data;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text.RegularExpressions;


namespace QuaviRa.ERP.MDM.WCF
{
    /// <summary>
    /// SessionMode.Required ties all calls from one client to one session, and operations marked
    /// IsInitiating = false cannot be called until an initiating call such as InitializeSession has
    /// opened it. Operations marked IsOneWay send no reply, so the caller gets no result and no
    /// report of exceptions they throw.
    /// </summary>
    [ServiceContract(Namespace = "http://QuaviRa.ERP.MDM.WCF.IMDMReferentialService", SessionMode = SessionMode.Required)]
    public interface IMDMReferentialService
    {
        [OperationContract(IsInitiating = true)]
        void InitializeSession(MDMOrganizationSetting settings);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void CreateObjectIfNotExists(ObjectEntryModel obj, string userName);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void UpdateObjectEntry(ObjectEntryModel obj, string userName);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void UpdateObjectEntryTranslation(ObjectTranslationModel translation, string userName);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void UpdateAttribute(AttributeEntryModel attribute, string userIdentity);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void DeleteAttribute(AttributeEntryModel attribute, string userName);
        [OperationContract]
        List<AttributeEntryModel> ListAllAttributes();
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void UpdateAttributeTranslation(AttributeTranslationModel translation, string userName);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void DeleteAttributeTranslation(Guid id, string UserName);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void DeleteObjectEntry(ObjectEntryModel obj, string userName);
        [OperationContract(IsInitiating = false)]
        List<TranslationLanguageModel> GetLanguages();
        [OperationContract(IsInitiating = false)]
        ObjectEntryModel GetObjectTypeByName(string name);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void AddAttributeToObject(ObjectEntryModel obj, AttributeEntryModel attribute, string userName);
        [OperationContract(IsInitiating = false)]
        List<ObjectEntryModel> ListAllObjects();
        [OperationContract(IsInitiating = false)]
        List<AttributeEntryModel> GetAttributesForObject(Guid objectId);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void InsertItem(string objType, Guid objId, List<AttributeValueModel> values, string userName);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void UpdateItem(string objType, Guid objId, List<AttributeValueModel> values, string userName);
        [OperationContract(IsInitiating = false)]
        DataTable ListAllItems(string objType);
        [OperationContract(IsInitiating = false)]
        DataTable GetData(string objType, string where = null, WhereParameter[] whereArguments = null, string sort = null, int pageSize = 0, int pageIndex = 0);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void Delete(string objType, Guid Id, string userLogin);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void InsertOrUpdate(string objType, List<DbParameterModel> data, string userIdentity);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void AddObjectTranslation(ObjectTranslationModel otm, string userIdentity);
        [OperationContract(IsOneWay = true, IsInitiating = false)]
        void AddAttributeTranslation(AttributeTranslationModel atm, string userIdentity);
    }
    
    /// <summary>
    /// No instance mode is set and sessions are required, so WCF uses one instance per session, and
    /// _client belongs to a single client's session.
    /// </summary>
    public class MDMReferentialService : IMDMReferentialService
    {
        /// <summary>
        /// Set only by InitializeSession; every other member reads it, so it must be assigned
        /// before any of them runs.
        /// </summary>
        IDataAccessClient _client;
        
        /// <summary>
        /// Passed to every log call as the source assembly and class of the entry.
        /// </summary>
        static readonly string _AssemblyName = "QuaviRa.ERP.MDM.WCF";
        static readonly string _ClassName = "QuaviRa.ERP.MDM.WCF.MDMReferentialService";
        /// <summary>
        /// Read once, when the type is initialized, from the TriggerAssemblies app setting and
        /// split on semicolons with empty entries dropped. When the setting is absent the list is
        /// empty and callTrigger refuses every trigger.
        /// </summary>
        static readonly string[] _TriggerAssemblies = (ConfigurationManager.AppSettings["TriggerAssemblies"] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        /// <summary>
        /// Word tokens allowed in GetData clauses besides column names; tokens are upper-cased
        /// before comparison, so 'like' and 'Like' both pass.
        /// </summary>
        static readonly string[] _ClauseKeywords = { "AND", "OR", "NOT", "LIKE", "IN", "IS", "NULL", "BETWEEN", "ASC", "DESC" };

        /// <summary>
        /// Each call replaces the client held for this session.
        /// </summary>
        public void InitializeSession(MDMOrganizationSetting settings)
        {
            _client = DataAccessFactory.CreateClient(settings);
            
        }
        /// <summary>
        /// Does nothing when an object with this name already exists, so repeated calls leave it
        /// unchanged. Otherwise the object's target table must exist; if it does not, an error is
        /// logged and NotSupportedException is thrown before anything is created.
        /// </summary>
        public void CreateObjectIfNotExists(ObjectEntryModel obj, string userName)
        {
            var repo = new SchemaRepository(_client);
            if (repo.ExistObject(obj.Name))
            {
                return;
            }
            _client.LogInfo(_AssemblyName, _ClassName, "CreateObjectIfNotExists", "création objet " + obj.Name);
            if (!repo.ExistsTargetTable(obj.TableName))
            {
                _client.LogError(_AssemblyName, _ClassName, "CreateObjectIfNotExists", string.Format("Impossible de créer l'objet {0} car la table de destination {1} n'existe pas ou vous n'avez pas le droit de lecture", obj.Name, obj.TableName));
                throw new NotSupportedException("Impossible de trouver la table destination " + obj.TableName);
            }
            repo.CreateObject(obj);
        }

        /// <summary>
        /// Updates an existing object, or falls back to CreateObjectIfNotExists when no object has
        /// this name; that method checks existence again and also requires the target table to
        /// exist.
        /// </summary>
        public void UpdateObjectEntry(ObjectEntryModel obj, string userName)
        {
            var repo = new SchemaRepository(_client);
            if (repo.ExistObject(obj.Name))
            {
                _client.LogInfo(_AssemblyName, _ClassName, "UpdateObjectEntry", "Modification de l'objet " + obj.Name);
                repo.UpdateObject(obj, userName);
            }
            else
            {
                CreateObjectIfNotExists(obj, userName);
            }
            
        }
        /// <summary>
        /// Hands the translation straight to the repository, without the existence check that
        /// UpdateObjectEntry makes.
        /// </summary>
        public void UpdateObjectEntryTranslation(ObjectTranslationModel translation, string userName)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "UpdateObjectEntryTranslation", "Modification la traduction " + translation.Id);
            repo.UpdateObjectEntryTranslation(translation);
        }
        /// <summary>
        /// Deleting a name that does not exist does nothing and logs nothing.
        /// </summary>
        public void DeleteObjectEntry(ObjectEntryModel obj, string userName)
        {
            var repo = new SchemaRepository(_client);
            if (repo.ExistObject(obj.Name))
            {
                _client.LogInfo(_AssemblyName, _ClassName, "DeleteObjectEntry", "Suppression de l'objet " + obj.Name);
                repo.DeleteObject(obj, userName);
            }
        }
        
        public List<TranslationLanguageModel> GetLanguages()
        {
            var repo = new SchemaRepository(_client);
            return repo.GetLanguages();
        }
        /// <summary>
        /// The row operations also call this lookup, so each of them writes this log entry too.
        /// </summary>
        public ObjectEntryModel GetObjectTypeByName(string name)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "GetObjectTypeByName", "nom de l'objet " + name);
            return repo.GetObjectTypeByName(name);
        }
        /// <summary>
        /// Only the object's name is passed to the repository; the rest of obj appears only in the
        /// log line.
        /// </summary>
        public void AddAttributeToObject(ObjectEntryModel obj, AttributeEntryModel attribute, string userName)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "AddAttributeToObject", "nom de l'objet : " + obj.Name + " attribut : " + attribute.Name);
            repo.AddAttributeToObject(obj.Name, attribute);
        }

        public List<ObjectEntryModel> ListAllObjects()
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "ListAllObjects", "début du listage");

            return repo.ListAllObjects();
        }
        public List<AttributeEntryModel> GetAttributesForObject(Guid objectId)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "GetAttributesForObject", "début du listage");
            return repo.GetAttributesForObject(objectId);
        }
        public void InsertItem(string objType, Guid objId, List<AttributeValueModel> values, string userName)
        {
            _client.LogInfo(_AssemblyName, _ClassName, "InsertItem", "début de l'insertion " + objId);
            // The object type is looked up by name on every call to find its table. The insert is
            // issued before the trigger is examined, so a trigger that is refused or not found
            // raises its exception only after the insert call has been made.
            var obj = GetObjectTypeByName(objType);
            _client.Insert(obj.TableName, parseParameters(values, _client), objId, userName);
            if (!string.IsNullOrEmpty(obj.TriggerOnInsert))
            {
                callTrigger(obj.TriggerOnInsert, objId, values);
            }
        }
        /// <summary>
        /// Runs a trigger written as three semicolon-separated parts: assembly name, full type name
        /// and method name. The assembly must appear in TriggerAssemblies, compared ignoring case,
        /// or UnauthorizedAccessException is thrown before anything is loaded. Each call creates a
        /// new instance through the type's parameterless constructor. The method is found by name
        /// among public methods, so an overloaded name makes GetMethod throw.
        /// </summary>
        private void callTrigger(string trigger, Guid objId, List<AttributeValueModel> values)
        {
            var parts = trigger.Split(';');
            if (!_TriggerAssemblies.Contains(parts[0], StringComparer.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Le trigger " + trigger + " n'est pas dans un assembly autorisé (TriggerAssemblies)");
            }
            var assembly = Assembly.Load(parts[0]);
            var type = assembly.GetType(parts[1]);
            var instance = Activator.CreateInstance(type);
            var method = type.GetMethod(parts[2]);
            if (method == null)
            {
                throw new EndpointNotFoundException("Impossible de trouver le trigger " + trigger);
            }
            // Insert and update pass the Guid and the value list. Delete passes null, so a delete
            // trigger is invoked with the Guid alone, and its method must accept exactly that
            // argument.
            if (values != null)
            {
                method.Invoke(instance, new object[] { objId, values });
            }
            else
            {
                method.Invoke(instance, new object[] { objId });
            }
        }
        /// <summary>
        /// Copies each value's Name and Value into one parameter, keeping the same order; an empty
        /// list gives an empty parameter list.
        /// </summary>
        private List<DbParameterModel> parseParameters(List<AttributeValueModel> values, IDataAccessClient client)
        {
            var parameters = new List<DbParameterModel>();

            foreach (var value in values)
            {
                parameters.Add(new DbParameterModel { Name = value.Name, Value = value.Value });
            }
           
            return parameters;
        }
        public void UpdateItem(string objType, Guid objId, List<AttributeValueModel> values, string userName)
        {
            _client.LogInfo(_AssemblyName, _ClassName, "UpdateItem", "début de la mise à jour " + objId);
            var obj = GetObjectTypeByName(objType);
            // Mirrors InsertItem: the update is sent first, then TriggerOnUpdate, if set, runs
            // with the same values.
            _client.Update(obj.TableName, parseParameters(values, _client), objId, userName);
            if (!string.IsNullOrEmpty(obj.TriggerOnUpdate))
            {
                callTrigger(obj.TriggerOnUpdate, objId, values);
            }
        }
        /// <summary>
        /// Returns every row of the type's table, with no filter, sort or paging.
        /// </summary>
        public DataTable ListAllItems(string objType)
        {
            _client.LogInfo(_AssemblyName, _ClassName, "ListAllItems", "Liste toutes les données d'une table de référence");
            var obj = GetObjectTypeByName(objType);
            return _client.GetDataTable(obj.TableName);
        }
        public DataTable GetData(string objType, string where = null, WhereParameter[] whereArguments = null, string sort = null, int pageSize= 0, int pageIndex = 0)
        {
            _client.LogInfo(_AssemblyName, _ClassName, "GetData", "Liste toutes les données d'une table de référence");
            var obj = GetObjectTypeByName(objType);
            // The condition 1 = 0 matches no row, so this call only supplies the table's column
            // set for the check below.
            var columns = _client.GetDataTable(obj.TableName, "1 = 0", null, null, 0, 0).Columns;
            // A rejected clause throws before any query built from the client's text is sent;
            // whereArguments values are not inspected here and are passed as parameters.
            if (!isClauseOfColumns(where, columns) || !isClauseOfColumns(sort, columns))
            {
                throw new ArgumentException("Le filtre et le tri ne peuvent nommer que les colonnes de " + obj.TableName + " et les paramètres @p0, @p1... : " + where + " / " + sort);
            }
            return _client.GetDataTable(obj.TableName, where, whereArguments, sort, pageSize, pageIndex);
        }
        /// <summary>
        /// Whether a client's where or sort clause holds only the table's columns, parameters @p0, @p1..., numbers, comparisons and _ClauseKeywords
        /// </summary>
        private static bool isClauseOfColumns(string clause, DataColumnCollection columns)
        {
            // Each match is one token: a parameter such as @p0, a number, a word (captured in
            // group 1), whitespace, or one of = < > ! ( ) ,. Characters that match none of these,
            // such as quotes, semicolons, dots or minus signs, are skipped by Regex.Matches, so
            // the summed token lengths fall short of the clause length and the clause is refused.
            // For example, 'Code <> 1 AND Name LIKE @p0' tokenizes fully and passes if Code and
            // Name are columns, while Code = 'x' fails on its quotes.
            var tokens = Regex.Matches(clause ?? "", @"@p\d+|\d+|(\w+)|[\s=<>!(),]").Cast<Match>().ToList();
            // Only word tokens are checked against the columns and keywords; parameters and
            // numbers pass as they are. A null clause is treated as empty, giving zero tokens and
            // zero length, so it passes.
            return tokens.Sum(x => x.Length) == (clause ?? "").Length
                && tokens.All(x => !x.Groups[1].Success || columns.Contains(x.Value) || _ClauseKeywords.Contains(x.Value.ToUpperInvariant()));
        }
        /// <summary>
        /// Deletes the row first, then runs TriggerOnDelete, if set, with the Guid only.
        /// </summary>
        public void Delete(string objType, Guid Id, string userLogin)
        {
            _client.LogInfo(_AssemblyName, _ClassName, "Delete", "Supprimer l'enregistrement " + objType + "/" + Id);
            var obj = GetObjectTypeByName(objType);
            _client.DeleteItem(obj.TableName, Id, userLogin);
            if (!string.IsNullOrEmpty(obj.TriggerOnDelete))
            {
                callTrigger(obj.TriggerOnDelete, Id, null);
            }
        }

        /// <summary>
        /// Expects an entry named exactly "Id" whose value text parses as a Guid. Without that
        /// entry id is null and reading id.Value throws; a value that is not a Guid makes
        /// Guid.Parse throw FormatException.
        /// </summary>
        public void InsertOrUpdate(string objType, List<DbParameterModel> data, string userIdentity)
        {
            var id = data.FirstOrDefault(x => x.Name == "Id");
            var guid = Guid.Parse(id.Value.ToString());
            _client.LogInfo(_AssemblyName, _ClassName, "InsertOrUpdate", "Ajouter ou modifier un enregistrement en fonction de son Id " + objType + "/" + guid);
            // Existence is checked through GetData, so the table needs an Id column for the clause
            // to pass its check. A found row routes to UpdateItem and a missing one to InsertItem;
            // in both cases the Id entry itself is passed on among the values, and the object type
            // is looked up again.
            var dt = GetData(objType, "Id=@p0", new WhereParameter[] { new WhereParameter { Name = id.Name, Value = id.Value } });
            if (dt != null && dt.Rows.Count > 0)
            {
                UpdateItem(objType, guid, data.Select(x => new AttributeValueModel { Name = x.Name, Value = x.Value }).ToList(), userIdentity);
            }
            else
            {
                InsertItem(objType, guid, data.Select(x => new AttributeValueModel { Name = x.Name, Value = x.Value }).ToList(), userIdentity);
            }
        }
        /// <summary>
        /// Ajouter la traduction d'un object
        /// </summary>
        public void AddObjectTranslation(ObjectTranslationModel otm, string userIdentity)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "AddObjectTranslation", otm.LanguageCode + "/" + otm.ListViewTitle);
            repo.AddObjectTranslation(otm, userIdentity);
        }
        /// <summary>
        /// Ajouter la traduction d'un attribut
        /// </summary>
        public void AddAttributeTranslation(AttributeTranslationModel atm, string userIdentity)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "AddAttributeTranslation", atm.Language + "/" + atm.FormLabel);
            repo.AddAttributeTranslation(atm, userIdentity);
        }
        public void UpdateAttribute(AttributeEntryModel attribute, string userIdentity)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "UpdateAttribute", attribute.Name);
            repo.UpdateAttribute(attribute);
        }
        public void DeleteAttribute(AttributeEntryModel attribute, string userName)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "DeleteAttribute", attribute.Name);
            repo.DeleteAttribute(attribute);
        }
        public void UpdateAttributeTranslation(AttributeTranslationModel translation, string userName)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "UpdateAttributeTranslation", translation.Id.ToString());
            repo.UpdateAttributeTranslation(translation);
        }
        /// <summary>
        /// Like the other schema reads it builds a new repository on the session client, but it
        /// writes no log entry.
        /// </summary>
        public List<AttributeEntryModel> ListAllAttributes()
        {
            var repo = new SchemaRepository(_client);
            return repo.ListAllAttributes();
        }

        public void DeleteAttributeTranslation(Guid id, string UserName)
        {
            var repo = new SchemaRepository(_client);
            _client.LogInfo(_AssemblyName, _ClassName, "DeleteAttributeTranslation", id.ToString());
            repo.DeleteAttributeTranslation(id);
        }
    }
}
