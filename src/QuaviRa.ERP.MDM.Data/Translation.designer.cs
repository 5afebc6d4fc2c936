using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace QuaviRa.ERP.MDM.Data
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Translation")]
	public partial class Translation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private System.Guid _AttributeId;
		
		private System.Guid _LanguageId;
		
		private string _FormLabel;
		
		private string _ListLabel;
		
		private string _FormEditToolTip;
		
		private EntityRef<Translation_Language> _Translation_Language;
		
		private EntityRef<AttributeEntry> _AttributeEntry;

    #region 可扩展性方法定义
    partial void OnCreated();
    partial void OnIdChanging(System.Guid value);
    partial void OnIdChanged();
    partial void OnAttributeIdChanging(System.Guid value);
    partial void OnAttributeIdChanged();
    partial void OnLanguageIdChanging(System.Guid value);
    partial void OnLanguageIdChanged();
    partial void OnFormLabelChanging(string value);
    partial void OnFormLabelChanged();
    partial void OnListLabelChanging(string value);
    partial void OnListLabelChanged();
    partial void OnFormEditToolTipChanging(string value);
    partial void OnFormEditToolTipChanged();
    #endregion
		
		public Translation()
		{
			this._Translation_Language = default(EntityRef<Translation_Language>);
			this._AttributeEntry = default(EntityRef<AttributeEntry>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AttributeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid AttributeId
		{
			get
			{
				return this._AttributeId;
			}
			set
			{
				if ((this._AttributeId != value))
				{
					if (this._AttributeEntry.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAttributeIdChanging(value);
					this.SendPropertyChanging();
					this._AttributeId = value;
					this.SendPropertyChanged("AttributeId");
					this.OnAttributeIdChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormLabel", DbType="NVarChar(500)")]
		public string FormLabel
		{
			get
			{
				return this._FormLabel;
			}
			set
			{
				if ((this._FormLabel != value))
				{
					this.OnFormLabelChanging(value);
					this.SendPropertyChanging();
					this._FormLabel = value;
					this.SendPropertyChanged("FormLabel");
					this.OnFormLabelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListLabel", DbType="NVarChar(500)")]
		public string ListLabel
		{
			get
			{
				return this._ListLabel;
			}
			set
			{
				if ((this._ListLabel != value))
				{
					this.OnListLabelChanging(value);
					this.SendPropertyChanging();
					this._ListLabel = value;
					this.SendPropertyChanged("ListLabel");
					this.OnListLabelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormEditToolTip", DbType="NVarChar(MAX)")]
		public string FormEditToolTip
		{
			get
			{
				return this._FormEditToolTip;
			}
			set
			{
				if ((this._FormEditToolTip != value))
				{
					this.OnFormEditToolTipChanging(value);
					this.SendPropertyChanging();
					this._FormEditToolTip = value;
					this.SendPropertyChanged("FormEditToolTip");
					this.OnFormEditToolTipChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Translation_Language_Translation", Storage="_Translation_Language", ThisKey="LanguageId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.Translation.Remove(this);
					}
					this._Translation_Language.Entity = value;
					if ((value != null))
					{
						value.Translation.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AttributeEntry_Translation", Storage="_AttributeEntry", ThisKey="AttributeId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public AttributeEntry AttributeEntry
		{
			get
			{
				return this._AttributeEntry.Entity;
			}
			set
			{
				AttributeEntry previousValue = this._AttributeEntry.Entity;
				if (((previousValue != value) 
							|| (this._AttributeEntry.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._AttributeEntry.Entity = null;
						previousValue.Translations.Remove(this);
					}
					this._AttributeEntry.Entity = value;
					if ((value != null))
					{
						value.Translations.Add(this);
						this._AttributeId = value.Id;
					}
					else
					{
						this._AttributeId = default(System.Guid);
					}
					this.SendPropertyChanged("AttributeEntry");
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
