-- The greylisting store (SQLite), Greylisting.db in the data folder: triplets, IP groups and the
-- three periods (TimeSpan text): block 5 minutes, accept retries for 4 hours, then for 36 days.
CREATE TABLE IF NOT EXISTS [Triplet] ([tripletHash] INTEGER PRIMARY KEY, [ipType] INTEGER NOT NULL, [senderIP] TEXT NOT NULL,
  [groupId] INTEGER, [senderEmail] TEXT NOT NULL, [receipientEmail] TEXT NOT NULL, [blockUntil] DATETIME NOT NULL,
  [acceptUntil] DATETIME NOT NULL, [blockCount] INTEGER NOT NULL, [acceptCount] INTEGER NOT NULL, [lastModified] DATETIME);
CREATE TABLE IF NOT EXISTS [IPGroup] ([groupId] INTEGER PRIMARY KEY AUTOINCREMENT, [type] INTEGER NOT NULL, [name] TEXT NOT NULL,
  [description] TEXT, [createDate] DATETIME NOT NULL, [createdBy] TEXT NOT NULL, [lastModified] DATETIME, [lastModifiedBy] TEXT,
  [dynamicUpdate] INTEGER, [updateType] INTEGER, [updateDomain] TEXT);
CREATE TABLE IF NOT EXISTS [IPGroupElem] ([ipId] INTEGER PRIMARY KEY AUTOINCREMENT, [groupId] INTEGER NOT NULL, [type] INTEGER NOT NULL,
  [ipNetAddress] TEXT NOT NULL, [ipNetMask] TEXT NOT NULL, [dynamicUpdate] INTEGER NOT NULL);
CREATE TABLE IF NOT EXISTS [Configuration] ([parameterId] TEXT PRIMARY KEY, [Value] TEXT);
INSERT OR IGNORE INTO [Configuration] VALUES ('BLCK_UNTIL', '00:05:00');
INSERT OR IGNORE INTO [Configuration] VALUES ('ACC1_UNTIL', '04:00:00');
INSERT OR IGNORE INTO [Configuration] VALUES ('ACC2_UNTIL', '36.00:00:00');
