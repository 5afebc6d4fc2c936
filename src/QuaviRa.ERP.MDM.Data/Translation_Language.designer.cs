using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace QuaviRa.ERP.MDM.Data
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Translation_Language")]
	public partial class Translation_Language : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private string _LanguageCode;
		
		private string _LanguageName;
		
		private EntitySet<Translation> _Translation;
		
		private EntitySet<Object_Translation> _Object_Translation;

    #region 可扩展性方法定义
    partial void OnCreated();
    partial void OnIdChanging(System.Guid value);
    partial void OnIdChanged();
    partial void OnLanguageCodeChanging(string value);
    partial void OnLanguageCodeChanged();
    partial void OnLanguageNameChanging(string value);
    partial void OnLanguageNameChanged();
    #endregion
		
		public Translation_Language()
		{
			this._Translation = new EntitySet<Translation>(new Action<Translation>(this.attach_Translation), new Action<Translation>(this.detach_Translation));
			this._Object_Translation = new EntitySet<Object_Translation>(new Action<Object_Translation>(this.attach_Object_Translation), new Action<Object_Translation>(this.detach_Object_Translation));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageCode", DbType="NVarChar(10)")]
		public string LanguageCode
		{
			get
			{
				return this._LanguageCode;
			}
			set
			{
				if ((this._LanguageCode != value))
				{
					this.OnLanguageCodeChanging(value);
					this.SendPropertyChanging();
					this._LanguageCode = value;
					this.SendPropertyChanged("LanguageCode");
					this.OnLanguageCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LanguageName", DbType="NVarChar(500)")]
		public string LanguageName
		{
			get
			{
				return this._LanguageName;
			}
			set
			{
				if ((this._LanguageName != value))
				{
					this.OnLanguageNameChanging(value);
					this.SendPropertyChanging();
					this._LanguageName = value;
					this.SendPropertyChanged("LanguageName");
					this.OnLanguageNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Translation_Language_Translation", Storage="_Translation", ThisKey="Id", OtherKey="LanguageId")]
		public EntitySet<Translation> Translation
		{
			get
			{
				return this._Translation;
			}
			set
			{
				this._Translation.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Translation_Language_Object_Translation", Storage="_Object_Translation", ThisKey="Id", OtherKey="LanguageId")]
		public EntitySet<Object_Translation> Object_Translation
		{
			get
			{
				return this._Object_Translation;
			}
			set
			{
				this._Object_Translation.Assign(value);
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
		
		private void attach_Translation(Translation entity)
		{
			this.SendPropertyChanging();
			entity.Translation_Language = this;
		}
		
		private void detach_Translation(Translation entity)
		{
			this.SendPropertyChanging();
			entity.Translation_Language = null;
		}
		
		private void attach_Object_Translation(Object_Translation entity)
		{
			this.SendPropertyChanging();
			entity.Translation_Language = this;
		}
		
		private void detach_Object_Translation(Object_Translation entity)
		{
			this.SendPropertyChanging();
			entity.Translation_Language = null;
		}
	}
}
