using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace QuaviRa.ERP.MDM.Data
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Object_Translation")]
	public partial class Object_Translation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private System.Guid _ObjectId;
		
		private System.Guid _LanguageId;
		
		private string _InsertViewTitle;
		
		private string _EditViewTitle;
		
		private string _ListViewTitle;
		
		private string _InsertViewDescription;
		
		private string _EditViewDescription;
		
		private string _ListViewDescription;
		
		private string _DeleteConfirmationMessage;
		
		private EntityRef<Translation_Language> _Translation_Language;
		
		private EntityRef<ObjectEntry> _ObjectEntry;

    #region 可扩展性方法定义
    partial void OnCreated();
    partial void OnIdChanging(System.Guid value);
    partial void OnIdChanged();
    partial void OnObjectIdChanging(System.Guid value);
    partial void OnObjectIdChanged();
    partial void OnLanguageIdChanging(System.Guid value);
    partial void OnLanguageIdChanged();
    partial void OnInsertViewTitleChanging(string value);
    partial void OnInsertViewTitleChanged();
    partial void OnEditViewTitleChanging(string value);
    partial void OnEditViewTitleChanged();
    partial void OnListViewTitleChanging(string value);
    partial void OnListViewTitleChanged();
    partial void OnInsertViewDescriptionChanging(string value);
    partial void OnInsertViewDescriptionChanged();
    partial void OnEditViewDescriptionChanging(string value);
    partial void OnEditViewDescriptionChanged();
    partial void OnListViewDescriptionChanging(string value);
    partial void OnListViewDescriptionChanged();
    partial void OnDeleteConfirmationMessageChanging(string value);
    partial void OnDeleteConfirmationMessageChanged();
    #endregion
		
		public Object_Translation()
		{
			this._Translation_Language = default(EntityRef<Translation_Language>);
			this._ObjectEntry = default(EntityRef<ObjectEntry>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObjectId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ObjectId
		{
			get
			{
				return this._ObjectId;
			}
			set
			{
				if ((this._ObjectId != value))
				{
					if (this._ObjectEntry.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnObjectIdChanging(value);
					this.SendPropertyChanging();
					this._ObjectId = value;
					this.SendPropertyChanged("ObjectId");
					this.OnObjectIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid LanguageId
		{
			get
			{
				return this._LanguageId;
			}
			set
			{
				if ((this._LanguageId != value))
				{
					if (this._Translation_Language.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLanguageIdChanging(value);
					this.SendPropertyChanging();
					this._LanguageId = value;
					this.SendPropertyChanged("LanguageId");
					this.OnLanguageIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InsertViewTitle", DbType="NVarChar(500)")]
		public string InsertViewTitle
		{
			get
			{
				return this._InsertViewTitle;
			}
			set
			{
				if ((this._InsertViewTitle != value))
				{
					this.OnInsertViewTitleChanging(value);
					this.SendPropertyChanging();
					this._InsertViewTitle = value;
					this.SendPropertyChanged("InsertViewTitle");
					this.OnInsertViewTitleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EditViewTitle", DbType="NVarChar(500)")]
		public string EditViewTitle
		{
			get
			{
				return this._EditViewTitle;
			}
			set
			{
				if ((this._EditViewTitle != value))
				{
					this.OnEditViewTitleChanging(value);
					this.SendPropertyChanging();
					this._EditViewTitle = value;
					this.SendPropertyChanged("EditViewTitle");
					this.OnEditViewTitleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListViewTitle", DbType="NVarChar(500)")]
		public string ListViewTitle
		{
			get
			{
				return this._ListViewTitle;
			}
			set
			{
				if ((this._ListViewTitle != value))
				{
					this.OnListViewTitleChanging(value);
					this.SendPropertyChanging();
					this._ListViewTitle = value;
					this.SendPropertyChanged("ListViewTitle");
					this.OnListViewTitleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InsertViewDescription", DbType="NVarChar(MAX)")]
		public string InsertViewDescription
		{
			get
			{
				return this._InsertViewDescription;
			}
			set
			{
				if ((this._InsertViewDescription != value))
				{
					this.OnInsertViewDescriptionChanging(value);
					this.SendPropertyChanging();
					this._InsertViewDescription = value;
					this.SendPropertyChanged("InsertViewDescription");
					this.OnInsertViewDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EditViewDescription", DbType="NVarChar(MAX)")]
		public string EditViewDescription
		{
			get
			{
				return this._EditViewDescription;
			}
			set
			{
				if ((this._EditViewDescription != value))
				{
					this.OnEditViewDescriptionChanging(value);
					this.SendPropertyChanging();
					this._EditViewDescription = value;
					this.SendPropertyChanged("EditViewDescription");
					this.OnEditViewDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListViewDescription", DbType="NVarChar(MAX)")]
		public string ListViewDescription
		{
			get
			{
				return this._ListViewDescription;
			}
			set
			{
				if ((this._ListViewDescription != value))
				{
					this.OnListViewDescriptionChanging(value);
					this.SendPropertyChanging();
					this._ListViewDescription = value;
					this.SendPropertyChanged("ListViewDescription");
					this.OnListViewDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeleteConfirmationMessage", DbType="NVarChar(MAX)")]
		public string DeleteConfirmationMessage
		{
			get
			{
				return this._DeleteConfirmationMessage;
			}
			set
			{
				if ((this._DeleteConfirmationMessage != value))
				{
					this.OnDeleteConfirmationMessageChanging(value);
					this.SendPropertyChanging();
					this._DeleteConfirmationMessage = value;
					this.SendPropertyChanged("DeleteConfirmationMessage");
					this.OnDeleteConfirmationMessageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Translation_Language_Object_Translation", Storage="_Translation_Language", ThisKey="LanguageId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Translation_Language Translation_Language
		{
			get
			{
				return this._Translation_Language.Entity;
			}
			set
			{
				Translation_Language previousValue = this._Translation_Language.Entity;
				if (((previousValue != value) 
							|| (this._Translation_Language.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Translation_Language.Entity = null;
						previousValue.Object_Translation.Remove(this);
					}
					this._Translation_Language.Entity = value;
					if ((value != null))
					{
						value.Object_Translation.Add(this);
						this._LanguageId = value.Id;
					}
					else
					{
						this._LanguageId = default(System.Guid);
					}
					this.SendPropertyChanged("Translation_Language");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ObjectEntry_Object_Translation", Storage="_ObjectEntry", ThisKey="ObjectId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public ObjectEntry ObjectEntry
		{
			get
			{
				return this._ObjectEntry.Entity;
			}
			set
			{
				ObjectEntry previousValue = this._ObjectEntry.Entity;
				if (((previousValue != value) 
							|| (this._ObjectEntry.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObjectEntry.Entity = null;
						previousValue.Object_Translations.Remove(this);
					}
					this._ObjectEntry.Entity = value;
					if ((value != null))
					{
						value.Object_Translations.Add(this);
						this._ObjectId = value.Id;
					}
					else
					{
						this._ObjectId = default(System.Guid);
					}
					this.SendPropertyChanged("ObjectEntry");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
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
	}
}
