/*
 * Maps one row of dbo.ObjectEntry to a LINQ to SQL tracked object: a named object with a backing
 * table name, a menu position and insert, update and delete trigger text, which owns two child
 * collections. Column setters skip an equal value, run the Changing hook, raise PropertyChanging,
 * write the field, raise PropertyChanged, then run the Changed hook. The Object_Translations and
 * AttributeEntries sets are keyed by this Id through each child's ObjectId. Through attach and
 * detach callbacks, they keep each child's reference to this object in step with set membership.
 */
#pragma warning disable 1591

namespace QuaviRa.ERP.MDM.Data
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ObjectEntry")]
	public partial class ObjectEntry : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single args object with an empty name is reused for every PropertyChanging event, so
		/// listeners cannot tell from it which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private string _Name;
		
		private string _Description;
		
		private string _TableName;
		
		private int _PositionMenu;
		
		private string _TriggerOnInsert;
		
		private string _TriggerOnUpdate;
		
		private string _TriggerOnDelete;
		
		private EntitySet<Object_Translation> _Object_Translations;
		
		/// <summary>
		/// Holds the children whose ObjectId equals this Id; the set is created once and kept for
		/// the object's lifetime, because the property setter only reassigns its contents.
		/// </summary>
		private EntitySet<AttributeEntry> _AttributeEntries;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(System.Guid value);
		partial void OnIdChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		partial void OnTableNameChanging(string value);
		partial void OnTableNameChanged();
		partial void OnPositionMenuChanging(int value);
		partial void OnPositionMenuChanged();
		partial void OnTriggerOnInsertChanging(string value);
		partial void OnTriggerOnInsertChanged();
		partial void OnTriggerOnUpdateChanging(string value);
		partial void OnTriggerOnUpdateChanged();
		partial void OnTriggerOnDeleteChanging(string value);
		partial void OnTriggerOnDeleteChanged();
		#endregion
		
		public ObjectEntry()
		{
			// Each set gets callbacks that run on Add and Remove, and these callbacks keep the
			// child side of each association consistent.
			_Object_Translations = new EntitySet<Object_Translation>(new Action<Object_Translation>(this.attach_Object_Translations), new Action<Object_Translation>(this.detach_Object_Translations));
			_AttributeEntries = new EntitySet<AttributeEntry>(new Action<AttributeEntry>(this.attach_AttributeEntries), new Action<AttributeEntry>(this.detach_AttributeEntries));
			// Runs after both sets exist, so an implementing hook can use them.
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Changing Id does not update the children: an AttributeEntry copies this Id into
				// its ObjectId when it is attached, and nothing here rewrites that copy.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter accepts null; the NOT NULL limit applies only when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableName", DbType="NVarChar(500)")]
		public string TableName
		{
			get
			{
				return this._TableName;
			}
			set
			{
				if ((this._TableName != value))
				{
					this.OnTableNameChanging(value);
					this.SendPropertyChanging();
					this._TableName = value;
					this.SendPropertyChanged("TableName");
					this.OnTableNameChanged();
				}
			}
		}
		
		/// <summary>
		/// This is a non-nullable int, so a new object holds 0 until a value is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PositionMenu", DbType="Int NOT NULL")]
		public int PositionMenu
		{
			get
			{
				return this._PositionMenu;
			}
			set
			{
				if ((this._PositionMenu != value))
				{
					this.OnPositionMenuChanging(value);
					this.SendPropertyChanging();
					this._PositionMenu = value;
					this.SendPropertyChanged("PositionMenu");
					this.OnPositionMenuChanged();
				}
			}
		}
		
		/// <summary>
		/// The trigger text is stored in a nullable NVarChar(MAX) column; nothing in this class
		/// parses or runs it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriggerOnInsert", DbType="NVarChar(MAX)")]
		public string TriggerOnInsert
		{
			get
			{
				return this._TriggerOnInsert;
			}
			set
			{
				if ((this._TriggerOnInsert != value))
				{
					this.OnTriggerOnInsertChanging(value);
					this.SendPropertyChanging();
					this._TriggerOnInsert = value;
					this.SendPropertyChanged("TriggerOnInsert");
					this.OnTriggerOnInsertChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriggerOnUpdate", DbType="NVarChar(MAX)")]
		public string TriggerOnUpdate
		{
			get
			{
				return this._TriggerOnUpdate;
			}
			set
			{
				if ((this._TriggerOnUpdate != value))
				{
					this.OnTriggerOnUpdateChanging(value);
					this.SendPropertyChanging();
					this._TriggerOnUpdate = value;
					this.SendPropertyChanged("TriggerOnUpdate");
					this.OnTriggerOnUpdateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriggerOnDelete", DbType="NVarChar(MAX)")]
		public string TriggerOnDelete
		{
			get
			{
				return this._TriggerOnDelete;
			}
			set
			{
				if ((this._TriggerOnDelete != value))
				{
					this.OnTriggerOnDeleteChanging(value);
					this.SendPropertyChanging();
					this._TriggerOnDelete = value;
					this.SendPropertyChanged("TriggerOnDelete");
					this.OnTriggerOnDeleteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ObjectEntry_Object_Translation", Storage="_Object_Translations", ThisKey="Id", OtherKey="ObjectId")]
		public EntitySet<Object_Translation> Object_Translations
		{
			get
			{
				return this._Object_Translations;
			}
			set
			{
				this._Object_Translations.Assign(value);
			}
		}
		
		/// <summary>
		/// This uses the same association name as AttributeEntry.ObjectEntry, which pairs the two
		/// sides: the set holds every AttributeEntry whose ObjectId equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ObjectEntry_AttributeEntry", Storage="_AttributeEntries", ThisKey="Id", OtherKey="ObjectId")]
		public EntitySet<AttributeEntry> AttributeEntries
		{
			get
			{
				return this._AttributeEntries;
			}
			set
			{
				// Assign swaps the contents, not the set, so the callbacks wired in the
				// constructor keep working.
				this._AttributeEntries.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Fires before the write, so a change tracker can record the original values.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an Object_Translation is added to the set and points it at this object.
		/// </summary>
		private void attach_Object_Translations(Object_Translation entity)
		{
			this.SendPropertyChanging();
			entity.ObjectEntry = this;
		}
		
		private void detach_Object_Translations(Object_Translation entity)
		{
			this.SendPropertyChanging();
			entity.ObjectEntry = null;
		}
		
		/// <summary>
		/// Runs when an AttributeEntry is added; that entry's ObjectEntry setter then removes it
		/// from any former parent's set and copies this Id into its ObjectId.
		/// </summary>
		private void attach_AttributeEntries(AttributeEntry entity)
		{
			this.SendPropertyChanging();
			entity.ObjectEntry = this;
		}
		
		/// <summary>
		/// Runs on removal: the child's ObjectEntry becomes null and its ObjectId becomes
		/// Guid.Empty, and because that association has DeleteOnNull, the child is deleted on the
		/// next SubmitChanges rather than kept.
		/// </summary>
		private void detach_AttributeEntries(AttributeEntry entity)
		{
			this.SendPropertyChanging();
			entity.ObjectEntry = null;
		}
	}
}
#pragma warning restore 1591
