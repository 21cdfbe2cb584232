-- Database of the site. MyData.mdb is made from this file (an SQLite file standing in for Jet).
-- Column types read back as the code parses them: BIT -> bool, INT -> int, DATETIME -> DateTime.
CREATE TABLE [Admin] (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	UserName TEXT NOT NULL,
	PassWords TEXT,
	Purview INT DEFAULT 0,
	Locked BIT DEFAULT 0,
	UserMaxUp TEXT,
	LoginTimes INT DEFAULT 0,
	LastLoginIP TEXT,
	LastLoginTime DATETIME,
	LastLogoutTime DATETIME
);

CREATE TABLE AboutUs (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	Content TEXT,
	Contact TEXT,
	Pay TEXT
);

CREATE TABLE Config (
	ID INTEGER PRIMARY KEY AUTOINCREMENT,
	SiteName TEXT,
	SiteKey TEXT,
	SiteAbout TEXT,
	Web_Site BIT DEFAULT 1,
	Close_Reason TEXT,
	Site_Profession TEXT,
	EnableUploadFile BIT DEFAULT 1,
	UpFileType TEXT,
	LinkType BIT DEFAULT 1,
	MailObject INT DEFAULT 0,
	MailServer TEXT,
	MailServerUserName TEXT,
	MailServerPassWord TEXT,
	LockIP TEXT
);

CREATE TABLE Demand (
	Sn INTEGER PRIMARY KEY AUTOINCREMENT,
	username TEXT,
	email TEXT,
	phone TEXT,
	content TEXT,
	ip TEXT,
	states INT DEFAULT 0,
	reply BIT DEFAULT 0
);

CREATE TABLE GuestLog (
	LogID INTEGER PRIMARY KEY AUTOINCREMENT,
	BrowserType TEXT,
	LogTime DATETIME DEFAULT CURRENT_TIMESTAMP,
	Remarks TEXT,
	ScriptPage TEXT,
	SystemType TEXT,
	UserIP TEXT,
	UserMac TEXT
);

CREATE TABLE Sources (
	SourceID INTEGER PRIMARY KEY AUTOINCREMENT,
	SourceTitle TEXT
);

CREATE TABLE Info (
	Sn INTEGER PRIMARY KEY AUTOINCREMENT,
	Title TEXT,
	Content TEXT,
	Source INT,
	Click INT DEFAULT 0,
	Times DATETIME DEFAULT CURRENT_TIMESTAMP
);

CREATE VIEW view_Info AS
	SELECT Info.*, Sources.SourceID, Sources.SourceTitle FROM Info LEFT JOIN Sources ON Info.Source = Sources.SourceID;

-- Studio news: the text first and the date third (MyNew.aspx reads [0] and [2]).
CREATE TABLE MyNew (
	Content TEXT,
	Sn INTEGER PRIMARY KEY AUTOINCREMENT,
	times DATETIME DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE SuccCase (
	Sn INTEGER PRIMARY KEY AUTOINCREMENT,
	customer TEXT,
	tools TEXT,
	url TEXT,
	author TEXT,
	FileUrl TEXT,
	X_FileUrl TEXT,
	times DATETIME DEFAULT CURRENT_TIMESTAMP
);

-- admin / admin888 (Purview 1: super administrator); PassWords is FunClass.Encrypt(password, "sha1").
INSERT INTO [Admin] (UserName, PassWords, Purview, Locked, UserMaxUp) VALUES ('admin', 'EAEB8C1250F18A13B72C212CEB85F4CFC100F817', 1, 0, '超级管理员');

INSERT INTO Sources (SourceTitle) VALUES ('原创');
INSERT INTO Sources (SourceTitle) VALUES ('转载');
INSERT INTO Sources (SourceTitle) VALUES ('网络');
