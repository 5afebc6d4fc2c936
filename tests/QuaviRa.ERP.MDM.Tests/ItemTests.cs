/*
 * Drives the row operations of the service through the shared fixture's channel: insert, partial
 * update, listing, deletion, filtered and paged reads, insert-or-update by Id, and the triggers
 * fired after writes. Each object comes from ServiceFixture.NewObject, so it has a unique name,
 * but all of them map to the same Country table. Each test therefore picks out its own rows by a
 * fresh id or tag before asserting. The trigger tests register CountryTrigger by assembly, type
 * and method name and read back what its static Calls list recorded.
 */
using QuaviRa.DataAccess.Client;
using QuaviRa.ERP.MDM.Models;
using QuaviRa.ERP.MDM.WCF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using Xunit;

namespace QuaviRa.ERP.MDM.Tests
{
    /// <summary>
    /// Joins the service collection, so these tests share one ServiceFixture with SchemaTests and
    /// xunit runs them one after another, not in parallel.
    /// </summary>
    [Collection("service")]
    public class ItemTests
    {
        private readonly ServiceFixture _fixture;
        private readonly IMDMReferentialService _service;

        public ItemTests(ServiceFixture fixture)
        {
            _fixture = fixture;
            _service = fixture.Service;
        }

        /// <summary>
        /// Values for the Code and Name columns of the Country table, in that order; the trigger
        /// assertion depends on this order.
        /// </summary>
        private static List<AttributeValueModel> values(string code, string name)
        {
            return new List<AttributeValueModel> { new AttributeValueModel { Name = "Code", Value = code }, new AttributeValueModel { Name = "Name", Value = name } };
        }

        /// <summary>
        /// Builds the assembly;type;method text a trigger field holds, pointing at a method of
        /// CountryTrigger in this test assembly.
        /// </summary>
        private static string trigger(string method)
        {
            return typeof(CountryTrigger).Assembly.GetName().Name + ";" + typeof(CountryTrigger).FullName + ";" + method;
        }

        /// <summary>
        /// Registers a new object on the Country table through the channel and returns it, so its
        /// Name can address that table's rows.
        /// </summary>
        private ObjectEntryModel createObject()
        {
            var obj = ServiceFixture.NewObject();
            _service.CreateObjectIfNotExists(obj, "tester");
            return obj;
        }

        private static IEnumerable<object> column(DataTable table, string name)
        {
            return table.Rows.Cast<DataRow>().Select(x => x[name]);
        }

        [Fact]
        public void Items_are_inserted_updated_listed_and_deleted()
        {
            var obj = createObject();
            var id = Guid.NewGuid();
            _service.InsertItem(obj.Name, id, values("FR", "France"), "tester");
            // Only Name is sent, so the row must keep Code FR while Name changes.
            _service.UpdateItem(obj.Name, id, new List<AttributeValueModel> { new AttributeValueModel { Name = "Name", Value = "République française" } }, "tester");

            // Single on a matching Id picks this test's row out of rows other tests left in the
            // shared table.
            var row = _service.ListAllItems(obj.Name).Rows.Cast<DataRow>().Single(x => (Guid)x["Id"] == id);
            Assert.Equal("FR", row["Code"]);
            Assert.Equal("République française", row["Name"]);

            _service.Delete(obj.Name, id, "tester");
            Assert.DoesNotContain(id, column(_service.ListAllItems(obj.Name), "Id"));
        }

        [Fact]
        public void GetData_filters_with_its_arguments_sorts_and_pages()
        {
            var obj = createObject();
            // A fresh tag stored as Name marks the three rows this test owns, and filtering on it
            // keeps other tests' Country rows out.
            var tag = Guid.NewGuid().ToString();
            foreach (var code in new[] { "A", "B", "C" })
            {
                _service.InsertItem(obj.Name, Guid.NewGuid(), values(code, tag), "tester");
            }
            // The clause refers to this argument by its position, @p0, not by its Name.
            var where = new[] { new WhereParameter { Name = "Name", Value = tag } };

            Assert.Equal(new[] { "C", "B", "A" }, column(_service.GetData(obj.Name, "Name = @p0", where, "Code DESC"), "Code"));
            // Page size 2 and index 1 on the sorted C, B, A skip two rows, leaving only A.
            Assert.Equal(new[] { "A" }, column(_service.GetData(obj.Name, "Name = @p0", where, "Code DESC", 2, 1), "Code"));
            // A clause that carries its value as an inline literal instead of a parameter is
            // expected to be refused. Over the channel, the refusal arrives as a FaultException
            // carrying ExceptionDetail.
            Assert.Throws<FaultException<ExceptionDetail>>(() => _service.GetData(obj.Name, "Name = '" + tag + "'"));
        }

        [Fact]
        public void InsertOrUpdate_inserts_a_new_id_then_updates_it()
        {
            var obj = createObject();
            var id = Guid.NewGuid();
            // The Id travels inside the values here. The first call finds no row with it and
            // inserts; the second finds it and updates, so exactly one row remains, holding the
            // second Name.
            _service.InsertOrUpdate(obj.Name, new List<DbParameterModel> { new DbParameterModel { Name = "Id", Value = id }, new DbParameterModel { Name = "Name", Value = "Italy" } }, "tester");
            _service.InsertOrUpdate(obj.Name, new List<DbParameterModel> { new DbParameterModel { Name = "Id", Value = id }, new DbParameterModel { Name = "Name", Value = "Italia" } }, "tester");

            var rows = _service.GetData(obj.Name, "Id = @p0", new[] { new WhereParameter { Name = "Id", Value = id } });
            Assert.Equal(new[] { "Italia" }, column(rows, "Name"));
        }

        [Fact]
        public void Triggers_are_called_after_each_write()
        {
            var obj = ServiceFixture.NewObject();
            // Insert and update share the OnWrite method, and delete uses OnDelete.
            obj.TriggerOnInsert = obj.TriggerOnUpdate = trigger("OnWrite");
            obj.TriggerOnDelete = trigger("OnDelete");
            _service.CreateObjectIfNotExists(obj, "tester");
            var id = Guid.NewGuid();
            _service.InsertItem(obj.Name, id, values("ES", "Spain"), "tester");
            _service.UpdateItem(obj.Name, id, values("ES", "España"), "tester");
            _service.Delete(obj.Name, id, "tester");
            _service.ListAllItems(obj.Name);

            // Calls is static and shared by every test, so only entries starting with this id are
            // compared. They must be the insert, then the update with both sent values, then the
            // delete, in that order.
            Assert.Equal(new[] { id + " Code=ES,Name=Spain", id + " Code=ES,Name=España", id + " deleted" },
                CountryTrigger.Calls.Where(x => x.StartsWith(id.ToString())));
        }

        [Fact]
        public void Trigger_naming_a_missing_method_or_an_assembly_not_allowed_is_refused()
        {
            // A service instance called directly rather than through the channel, so its
            // exceptions reach the test as thrown instead of as faults. It needs its own
            // InitializeSession before use.
            var service = new MDMReferentialService();
            service.InitializeSession(_fixture.Organization);
            var obj = ServiceFixture.NewObject();
            obj.TriggerOnInsert = trigger("Missing");
            service.CreateObjectIfNotExists(obj, "tester");

            // Registering the trigger succeeds; the missing method is only detected at the first
            // insert, which throws EndpointNotFoundException.
            Assert.Throws<EndpointNotFoundException>(() => service.InsertItem(obj.Name, Guid.NewGuid(), values("PT", "Portugal"), "tester"));
            obj = ServiceFixture.NewObject();
            // A real method in a system assembly outside the allowed ones is refused at insert
            // with UnauthorizedAccessException.
            obj.TriggerOnInsert = "mscorlib;System.Collections.Hashtable;Add";
            service.CreateObjectIfNotExists(obj, "tester");
            Assert.Throws<UnauthorizedAccessException>(() => service.InsertItem(obj.Name, Guid.NewGuid(), values("GR", "Greece"), "tester"));
        }
    }
}
