/*
 * Maps one row of dbo.AttributeEntry to an object that LINQ to SQL can track. Each row describes
 * one attribute of a parent ObjectEntry, with its list, edit, computed and validation settings.
 * Every column setter follows the same order: skip an equal value, run the partial Changing hook,
 * raise PropertyChanging, write the field, raise PropertyChanged, then run the Changed hook. The
 * ObjectEntry reference and the ObjectId column share state, and the ObjectEntry setter keeps them
 * in step. The Translations set uses attach and detach callbacks to point each child back at this
 * entry.
 */
#pragma warning disable 1591

namespace QuaviRa.ERP.MDM.Data
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AttributeEntry")]
	public partial class AttributeEntry : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single args object with an empty property name is reused for every PropertyChanging
		/// event, so nothing is allocated per change, but listeners cannot learn from it which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private string _Name;
		
		private string _Type;
		
		private bool _PrimaryKey;
		
		private System.Guid _ObjectId;
		
		private bool _ForeignKey;
		
		private string _ForeignKeyRelation;
		
		private bool _IsListable;
		
		private System.Nullable<int> _ListColumnIndex;
		
		private bool _IsEditable;
		
		private bool _IsComputed;
		
		private string _ComputedExpression;
		
		private bool _IsRequired;
		
		private System.Nullable<int> _MaxLength;
		
		/// <summary>
		/// Holds the child Translation rows whose AttributeId equals this Id; the set instance is
		/// created once in the constructor and never replaced.
		/// </summary>
		private EntitySet<Translation> _Translations;
		
		/// <summary>
		/// Holds the parent ObjectEntry; its HasLoadedOrAssignedValue flag decides whether ObjectId
		/// may still be written on its own.
		/// </summary>
		private EntityRef<ObjectEntry> _ObjectEntry;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// These are partial hooks for another part of this class; a hook with no implementing
		/// declaration makes its calls vanish, so the setters pay nothing for unused hooks.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(System.Guid value);
		partial void OnIdChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnTypeChanging(string value);
		partial void OnTypeChanged();
		partial void OnPrimaryKeyChanging(bool value);
		partial void OnPrimaryKeyChanged();
		partial void OnObjectIdChanging(System.Guid value);
		partial void OnObjectIdChanged();
		partial void OnForeignKeyChanging(bool value);
		partial void OnForeignKeyChanged();
		partial void OnForeignKeyRelationChanging(string value);
		partial void OnForeignKeyRelationChanged();
		partial void OnIsListableChanging(bool value);
		partial void OnIsListableChanged();
		partial void OnListColumnIndexChanging(System.Nullable<int> value);
		partial void OnListColumnIndexChanged();
		partial void OnIsEditableChanging(bool value);
		partial void OnIsEditableChanged();
		partial void OnIsComputedChanging(bool value);
		partial void OnIsComputedChanged();
		partial void OnComputedExpressionChanging(string value);
		partial void OnComputedExpressionChanged();
		partial void OnIsRequiredChanging(bool value);
		partial void OnIsRequiredChanged();
		partial void OnMaxLengthChanging(System.Nullable<int> value);
		partial void OnMaxLengthChanged();
		#endregion
		
		public AttributeEntry()
		{
			// The callbacks wired here run on each Add and Remove, which keeps every Translation's
			// AttributeEntry reference in step with membership in this set.
			_Translations = new EntitySet<Translation>(new Action<Translation>(this.attach_Translations), new Action<Translation>(this.detach_Translations));
			_ObjectEntry = default(EntityRef<ObjectEntry>);
			// Runs last, so an implementing hook sees both association holders already
			// initialized.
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
				// Guid equality means that assigning the same Id does nothing and raises no
				// events; every column property below repeats this
				// guard-hook-notify-write-notify-hook pattern.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// Raised before the field is written, so a change tracker listening to
					// PropertyChanging can capture the old values first.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The 128-character and NOT NULL limits are mapping metadata only; the setter accepts any
		/// string, including null, and the limits apply only when the row reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				// String != compares content, so a different string instance with the same text is
				// not treated as a change.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrimaryKey", DbType="Bit NOT NULL")]
		public bool PrimaryKey
		{
			get
			{
				return this._PrimaryKey;
			}
			set
			{
				if ((this._PrimaryKey != value))
				{
					this.OnPrimaryKeyChanging(value);
					this.SendPropertyChanging();
					this._PrimaryKey = value;
					this.SendPropertyChanged("PrimaryKey");
					this.OnPrimaryKeyChanged();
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
					// Once the parent reference has been loaded or assigned, the key alone cannot
					// be changed, because it would disagree with that parent; move the entry
					// through the ObjectEntry property instead. Before that point, for example on
					// a new unlinked entry, setting ObjectId directly is allowed.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignKey", DbType="Bit NOT NULL")]
		public bool ForeignKey
		{
			get
			{
				return this._ForeignKey;
			}
			set
			{
				if ((this._ForeignKey != value))
				{
					this.OnForeignKeyChanging(value);
					this.SendPropertyChanging();
					this._ForeignKey = value;
					this.SendPropertyChanged("ForeignKey");
					this.OnForeignKeyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForeignKeyRelation", DbType="NVarChar(500)")]
		public string ForeignKeyRelation
		{
			get
			{
				return this._ForeignKeyRelation;
			}
			set
			{
				if ((this._ForeignKeyRelation != value))
				{
					this.OnForeignKeyRelationChanging(value);
					this.SendPropertyChanging();
					this._ForeignKeyRelation = value;
					this.SendPropertyChanged("ForeignKeyRelation");
					this.OnForeignKeyRelationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsListable", DbType="Bit NOT NULL")]
		public bool IsListable
		{
			get
			{
				return this._IsListable;
			}
			set
			{
				if ((this._IsListable != value))
				{
					this.OnIsListableChanging(value);
					this.SendPropertyChanging();
					this._IsListable = value;
					this.SendPropertyChanged("IsListable");
					this.OnIsListableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListColumnIndex", DbType="Int")]
		public System.Nullable<int> ListColumnIndex
		{
			get
			{
				return this._ListColumnIndex;
			}
			set
			{
				// Nullable comparison treats null and null as equal, so assigning null twice
				// raises nothing, while going from null to 3 raises both events.
				if ((this._ListColumnIndex != value))
				{
					this.OnListColumnIndexChanging(value);
					this.SendPropertyChanging();
					this._ListColumnIndex = value;
					this.SendPropertyChanged("ListColumnIndex");
					this.OnListColumnIndexChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsEditable", DbType="Bit NOT NULL")]
		public bool IsEditable
		{
			get
			{
				return this._IsEditable;
			}
			set
			{
				if ((this._IsEditable != value))
				{
					this.OnIsEditableChanging(value);
					this.SendPropertyChanging();
					this._IsEditable = value;
					this.SendPropertyChanged("IsEditable");
					this.OnIsEditableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsComputed", DbType="Bit NOT NULL")]
		public bool IsComputed
		{
			get
			{
				return this._IsComputed;
			}
			set
			{
				if ((this._IsComputed != value))
				{
					this.OnIsComputedChanging(value);
					this.SendPropertyChanging();
					this._IsComputed = value;
					this.SendPropertyChanged("IsComputed");
					this.OnIsComputedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComputedExpression", DbType="NVarChar(MAX)")]
		public string ComputedExpression
		{
			get
			{
				return this._ComputedExpression;
			}
			set
			{
				if ((this._ComputedExpression != value))
				{
					this.OnComputedExpressionChanging(value);
					this.SendPropertyChanging();
					this._ComputedExpression = value;
					this.SendPropertyChanged("ComputedExpression");
					this.OnComputedExpressionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRequired", DbType="Bit NOT NULL")]
		public bool IsRequired
		{
			get
			{
				return this._IsRequired;
			}
			set
			{
				if ((this._IsRequired != value))
				{
					this.OnIsRequiredChanging(value);
					this.SendPropertyChanging();
					this._IsRequired = value;
					this.SendPropertyChanged("IsRequired");
					this.OnIsRequiredChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxLength", DbType="Int")]
		public System.Nullable<int> MaxLength
		{
			get
			{
				return this._MaxLength;
			}
			set
			{
				if ((this._MaxLength != value))
				{
					this.OnMaxLengthChanging(value);
					this.SendPropertyChanging();
					this._MaxLength = value;
					this.SendPropertyChanged("MaxLength");
					this.OnMaxLengthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AttributeEntry_Translation", Storage="_Translations", ThisKey="Id", OtherKey="AttributeId")]
		public EntitySet<Translation> Translations
		{
			get
			{
				return this._Translations;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself, so
				// the attach and detach callbacks wired in the constructor stay in effect.
				this._Translations.Assign(value);
			}
		}
		
		/// <summary>
		/// With DeleteOnNull, LINQ to SQL deletes an entry whose ObjectEntry is set to null on
		/// SubmitChanges rather than saving it without a parent; DeleteRule only describes the
		/// database constraint.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ObjectEntry_AttributeEntry", Storage="_ObjectEntry", ThisKey="ObjectId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ObjectEntry ObjectEntry
		{
			get
			{
				return this._ObjectEntry.Entity;
			}
			set
			{
				ObjectEntry previousValue = this._ObjectEntry.Entity;
				// The setter also proceeds when both values are null but the reference was never
				// loaded or assigned, so assigning null to a fresh entry still marks the reference
				// as assigned and resets ObjectId.
				if (((previousValue != value) 
							|| (this._ObjectEntry.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference must be cleared before Remove, because Remove runs the old
						// parent's detach callback, which assigns null back to this property; with
						// Entity already null and the value marked assigned, that nested call
						// finds nothing to do instead of recursing.
						this._ObjectEntry.Entity = null;
						previousValue.AttributeEntries.Remove(this);
					}
					// This is set before Add for the same reason: Add runs the new parent's attach
					// callback, which assigns that parent back here, and the nested setter returns
					// at once because the value already matches.
					this._ObjectEntry.Entity = value;
					if ((value != null))
					{
						value.AttributeEntries.Add(this);
						// The key is written to the field directly rather than through ObjectId,
						// which bypasses that setter's throw and hooks and raises no ObjectId
						// event; only ObjectEntry is reported. For example, moving an entry from
						// object A to object B leaves ObjectId equal to B's Id.
						this._ObjectId = value.Id;
					}
					else
					{
						// With no parent, ObjectId becomes Guid.Empty.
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
				// A new args object carries the property name, unlike the shared empty one used
				// for PropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The Translations set calls this when a translation is added; it points that translation
		/// back at this entry so both sides agree.
		/// </summary>
		private void attach_Translations(Translation entity)
		{
			this.SendPropertyChanging();
			entity.AttributeEntry = this;
		}
		
		/// <summary>
		/// The set calls this when a translation is removed; it clears the translation's
		/// back-reference.
		/// </summary>
		private void detach_Translations(Translation entity)
		{
			this.SendPropertyChanging();
			entity.AttributeEntry = null;
		}
	}
}
#pragma warning restore 1591
