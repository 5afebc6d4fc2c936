#pragma warning disable 1591

namespace QuaviRa.ERP.MDM.Data
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="QuaviRaMDM")]
	public partial class MDMDbDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion

		public MDMDbDataContext() : 
				base(global::QuaviRa.ERP.MDM.Data.Properties.Settings.Default.QuaviRaMDMConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public MDMDbDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public MDMDbDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public MDMDbDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public MDMDbDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}

		public System.Data.Linq.Table<Translation> Translation
		{
			get
			{
				return this.GetTable<Translation>();
			}
		}

		public System.Data.Linq.Table<Translation_Language> Translation_Language
		{
			get
			{
				return this.GetTable<Translation_Language>();
			}
		}

		public System.Data.Linq.Table<Object_Translation> Object_Translation
		{
			get
			{
				return this.GetTable<Object_Translation>();
			}
		}
		
		public System.Data.Linq.Table<AttributeEntry> AttributeEntries
		{
			get
			{
				return this.GetTable<AttributeEntry>();
			}
		}
		
		public System.Data.Linq.Table<ObjectEntry> ObjectEntries
		{
			get
			{
				return this.GetTable<ObjectEntry>();
			}
		}
	}
}
#pragma warning restore 1591
