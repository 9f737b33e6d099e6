-- The blank audit database, security\blankaudit.mdb, that CSecurity copies to rcaudit.mdb and writes
-- one row per login session into (CMyDataTable over SQLite, the database provider under Mono).
CREATE TABLE Audit (
	auditID INT PRIMARY KEY,
	logInTime DATETIME,
	logOutTime DATETIME,
	userName TEXT,
	computerName TEXT,
	project TEXT,
	projectPath TEXT,
	actions TEXT,
	sessionTime TEXT
);
-- auditID is an auto number: a new row gets its rowid, which last_insert_rowid() returns.
CREATE TRIGGER AuditAutoNumber AFTER INSERT ON Audit WHEN new.auditID IS NULL
BEGIN
	UPDATE Audit SET auditID = new.rowid WHERE rowid = new.rowid;
END;
