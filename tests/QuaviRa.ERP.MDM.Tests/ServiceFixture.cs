using QuaviRa.DataAccess;
using QuaviRa.ERP.MDM.Data;
using QuaviRa.ERP.MDM.Models;
using QuaviRa.ERP.MDM.WCF;
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel;
using Xunit;

namespace QuaviRa.ERP.MDM.Tests
{
    /// <summary>
    /// Hosts the service as the host program does, on fresh databases, and keeps one client session for all tests
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        /// <summary>
        /// BinaryGUID=False stores GUIDs as text in the SQLite file.
        /// </summary>
        public readonly MDMOrganizationSetting Organization = new MDMOrganizationSetting
        {
            ProviderName = "Mono.Data.Sqlite",
            ConnectionString = "Data Source=organisation.db;BinaryGUID=False"
        };
        public readonly IMDMReferentialService Service;
        private readonly ServiceHost _host;
        private readonly ChannelFactory<IMDMReferentialService> _factory;

        public ServiceFixture()
        {
            // The relative file names below resolve against the test output directory.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Mono's settings provider reads the entry assembly's config, and xunit's AppDomain has no entry
            // assembly: hand the Data settings their value from this same App.config
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/QuaviRa.ERP.MDM.Data.Properties.Settings");
            var settings = (ApplicationSettingsBase)typeof(MDMDbDataContext).Assembly.GetType("QuaviRa.ERP.MDM.Data.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["QuaviRaMDMConnectionString"] = section.Settings.Get("QuaviRaMDMConnectionString").Value.ValueXml.InnerText;
            // Both databases are rebuilt from scratch on every run; File.Delete does nothing if a
            // file is absent.
            File.Delete("QuaviRaMDM.sdf");
            File.Delete("organisation.db");
            DataAccessFactory.CreateClient(new OrganizationSetting { ProviderName = Organization.ProviderName, ConnectionString = "Data Source=QuaviRaMDM.sdf" })
                .ExecuteCommand(File.ReadAllText("QuaviRaMDM.sql"));
            DataAccessFactory.CreateClient(Organization)
                .ExecuteCommand("CREATE TABLE Country (Id UNIQUEIDENTIFIER PRIMARY KEY, Code NVARCHAR(10), Name NVARCHAR(100))");

            _host = new ServiceHost(typeof(MDMReferentialService));
            _host.Open();
            // Assumes the first configured endpoint is net.tcp with security off, matching this
            // client binding.
            _factory = new ChannelFactory<IMDMReferentialService>(new NetTcpBinding(SecurityMode.None), _host.Description.Endpoints[0].Address);
            Service = _factory.CreateChannel();
            // One session, opened once, serves every test in the collection.
            Service.InitializeSession(Organization);
            // Mono's transaction-flow channel layers leave an ambient transaction on the thread that opens them
            System.Transactions.Transaction.Current = null;
        }

        /// <summary>
        /// A fresh random name on every call keeps tests sharing the database from colliding.
        /// </summary>
        public static ObjectEntryModel NewObject(int position = 0, string table = "Country")
        {
            return new ObjectEntryModel { Id = Guid.NewGuid(), Name = "Object" + Guid.NewGuid().ToString("N"), Description = "test", TableName = table, PositionMenu = position };
        }

        public void Dispose()
        {
            ((IClientChannel)Service).Close();
            _factory.Close();
            _host.Close();
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
