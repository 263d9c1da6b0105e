CREATE TABLE `ppaMsOfficeDoc` (
  msOfficeDocID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  metaDataStorageID BIGINT NOT NULL,
  title VARCHAR(100) NULL,
  subject VARCHAR(100) NULL,
  author VARCHAR(100) NULL,
  manager VARCHAR(100) NULL,
  company VARCHAR(100) NULL,
  category VARCHAR(100) NULL,
  status VARCHAR(100) NULL,
  keywords VARCHAR(100) NULL,
  comments VARCHAR(100) NULL,
  UNIQUE KEY ixStorage (metaDataStorageID),
  FOREIGN KEY (metaDataStorageID) REFERENCES ppaMetaDataStorage (metaDataStorageID)
) ENGINE=InnoDB
