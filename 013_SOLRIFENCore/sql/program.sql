-- Program database (ACCESSDbname, beside the program): users and sent mail.
CREATE TABLE tblUser (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  UserName TEXT(50) NOT NULL UNIQUE,
  Password TEXT(64) NOT NULL
);
INSERT INTO tblUser (UserName, Password) VALUES ('admin', '123456');

CREATE TABLE tblSentMail (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  FromAddr TEXT(255), ToAddrs TEXT, Subject TEXT(255), Body TEXT, Attachments TEXT,
  Flag1 TEXT(1), Flag2 TEXT(1), Flag3 TEXT(1), HasAttachment TEXT(1),
  SendResult TEXT(2), ErrMsg TEXT, SendDate DATETIME
);
