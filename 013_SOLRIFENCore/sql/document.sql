-- Document database (ACCESSDataDbname, under the data folder): folders, documents, plans, categories.
CREATE TABLE tblFolder (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  ParentID INTEGER NOT NULL DEFAULT 0,
  FolderName TEXT(255) NOT NULL,
  Remark TEXT(255),
  CreateUser TEXT(50),
  CreateDate DATETIME,
  UNIQUE (ParentID, FolderName)
);

CREATE TABLE tblfile (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  FolderID INTEGER NOT NULL,
  FileName TEXT(255) NOT NULL,
  FileType TEXT(20),
  FileSize INTEGER DEFAULT 0,
  FilePath TEXT(255),
  FileLastDate DATETIME,
  ModifyDate DATETIME,
  FileCreateDate DATETIME,
  SaveDate DATETIME,
  IsLock INTEGER DEFAULT 0,
  IsDelete INTEGER DEFAULT 0,
  Remark TEXT(255),
  MD5 TEXT(32),
  CreateUser TEXT(50),
  UNIQUE (FolderID, FileName)
);

CREATE TABLE tblTempFile (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  FilePath TEXT(255) NOT NULL UNIQUE,
  FileName TEXT(255),
  FileType TEXT(20),
  FileSize INTEGER DEFAULT 0,
  ModifyDate DATETIME,
  FileCreateDate DATETIME,
  AccessDate DATETIME,
  ExpireDate DATETIME
);

CREATE TABLE tblFileTran (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  FileName TEXT(255),
  FilePath TEXT(255),
  FileType TEXT(20),
  FileSize INTEGER DEFAULT 0,
  ModifyDate DATETIME,
  AccessDate DATETIME,
  CreateDate DATETIME,
  MD5 TEXT(32)
);

CREATE TABLE tblFileType (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  FileType TEXT(20) NOT NULL UNIQUE,
  IsUse INTEGER DEFAULT 1
);
INSERT INTO tblFileType (FileType) VALUES ('doc');
INSERT INTO tblFileType (FileType) VALUES ('docx');
INSERT INTO tblFileType (FileType) VALUES ('xls');
INSERT INTO tblFileType (FileType) VALUES ('xlsx');
INSERT INTO tblFileType (FileType) VALUES ('ppt');
INSERT INTO tblFileType (FileType) VALUES ('pptx');
INSERT INTO tblFileType (FileType) VALUES ('pdf');
INSERT INTO tblFileType (FileType) VALUES ('txt');
INSERT INTO tblFileType (FileType) VALUES ('rtf');
INSERT INTO tblFileType (FileType) VALUES ('jpg');
INSERT INTO tblFileType (FileType) VALUES ('rar');
INSERT INTO tblFileType (FileType) VALUES ('eml');

CREATE TABLE QPlan (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  PlanName TEXT(100) NOT NULL UNIQUE,
  Remark TEXT(255)
);

CREATE TABLE QPlanList (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  ParentID INTEGER NOT NULL,
  PlanTitle TEXT(255),
  PlanText TEXT,
  Createdate DATETIME,
  ModifyDate DATETIME,
  TaskLimit INTEGER DEFAULT 1,
  TaskStartDate DATETIME,
  TaskEndDate DATETIME,
  WarnBeforTime TEXT(20),
  MajorLevel INTEGER DEFAULT 5,
  UrgentLevel INTEGER DEFAULT 5,
  ExecFreq INTEGER DEFAULT 1,
  ExecDay TEXT(50),
  PlanStatus INTEGER DEFAULT 0,
  AttachmentName TEXT(255)
);

CREATE TABLE tblZSTX (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  ParentID INTEGER NOT NULL DEFAULT 0,
  ZSTXName TEXT(100) NOT NULL,
  Remark TEXT(255),
  IsSystem INTEGER DEFAULT 0,
  UNIQUE (ParentID, ZSTXName)
);

CREATE TABLE tblZSTXFile (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  ZSTXID INTEGER NOT NULL,
  FileID INTEGER NOT NULL,
  UNIQUE (ZSTXID, FileID)
);
