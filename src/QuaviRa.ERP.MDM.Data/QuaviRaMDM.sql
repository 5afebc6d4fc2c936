-- Schema of the MDM database (QuaviRaMDM), in a form that both SQL Server and SQLite accept.
-- With the SQLite stand-in: sqlite3 QuaviRaMDM.sdf < QuaviRaMDM.sql
CREATE TABLE ObjectEntry (
    Id UNIQUEIDENTIFIER NOT NULL,
    Name NVARCHAR(128) NOT NULL,
    Description NVARCHAR(4000) NOT NULL,
    TableName NVARCHAR(500),
    PositionMenu INT NOT NULL,
    TriggerOnInsert NVARCHAR(4000),
    TriggerOnUpdate NVARCHAR(4000),
    TriggerOnDelete NVARCHAR(4000),
    CONSTRAINT PK_ObjectEntry PRIMARY KEY (Id)
);

CREATE TABLE AttributeEntry (
    Id UNIQUEIDENTIFIER NOT NULL,
    Name NVARCHAR(128) NOT NULL,
    Type NVARCHAR(128) NOT NULL,
    PrimaryKey BIT NOT NULL,
    ObjectId UNIQUEIDENTIFIER NOT NULL,
    ForeignKey BIT NOT NULL,
    ForeignKeyRelation NVARCHAR(500),
    IsListable BIT NOT NULL,
    ListColumnIndex INT,
    IsEditable BIT NOT NULL,
    IsComputed BIT NOT NULL,
    ComputedExpression NVARCHAR(4000),
    IsRequired BIT NOT NULL,
    MaxLength INT,
    CONSTRAINT PK_AttributeEntry PRIMARY KEY (Id),
    CONSTRAINT FK_AttributeEntry_ObjectEntry FOREIGN KEY (ObjectId) REFERENCES ObjectEntry (Id) ON DELETE CASCADE
);

CREATE TABLE Translation_Language (
    Id UNIQUEIDENTIFIER NOT NULL,
    LanguageCode NVARCHAR(10),
    LanguageName NVARCHAR(500),
    CONSTRAINT PK_Translation_Language PRIMARY KEY (Id)
);

CREATE TABLE Translation (
    Id UNIQUEIDENTIFIER NOT NULL,
    AttributeId UNIQUEIDENTIFIER NOT NULL,
    LanguageId UNIQUEIDENTIFIER NOT NULL,
    FormLabel NVARCHAR(500),
    ListLabel NVARCHAR(500),
    FormEditToolTip NVARCHAR(4000),
    CONSTRAINT PK_Translation PRIMARY KEY (Id),
    CONSTRAINT FK_Translation_AttributeEntry FOREIGN KEY (AttributeId) REFERENCES AttributeEntry (Id) ON DELETE CASCADE,
    CONSTRAINT FK_Translation_Translation_Language FOREIGN KEY (LanguageId) REFERENCES Translation_Language (Id) ON DELETE CASCADE
);

CREATE TABLE Object_Translation (
    Id UNIQUEIDENTIFIER NOT NULL,
    ObjectId UNIQUEIDENTIFIER NOT NULL,
    LanguageId UNIQUEIDENTIFIER NOT NULL,
    InsertViewTitle NVARCHAR(500),
    EditViewTitle NVARCHAR(500),
    ListViewTitle NVARCHAR(500),
    InsertViewDescription NVARCHAR(4000),
    EditViewDescription NVARCHAR(4000),
    ListViewDescription NVARCHAR(4000),
    DeleteConfirmationMessage NVARCHAR(4000),
    CONSTRAINT PK_Object_Translation PRIMARY KEY (Id),
    CONSTRAINT FK_Object_Translation_ObjectEntry FOREIGN KEY (ObjectId) REFERENCES ObjectEntry (Id) ON DELETE CASCADE,
    CONSTRAINT FK_Object_Translation_Translation_Language FOREIGN KEY (LanguageId) REFERENCES Translation_Language (Id) ON DELETE CASCADE
);

-- Nothing in the service adds languages: the database ships them
INSERT INTO Translation_Language (Id, LanguageCode, LanguageName) VALUES ('6f1c2a4e-1b7d-4c55-9a3e-2d8f0b6c7e01', 'fr', 'Français');
INSERT INTO Translation_Language (Id, LanguageCode, LanguageName) VALUES ('0a9e5d3b-8c41-4f2a-b6d7-93e1c2f4a802', 'en', 'English');
