CREATE TABLE `ppaMetaDataFullText` (
  metaDataFullTextID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  metaDataStorageID BIGINT NOT NULL,
  headers LONGTEXT NULL,
  dataFullText LONGTEXT NULL,
  UNIQUE KEY ixStorage (metaDataStorageID),
  FOREIGN KEY (metaDataStorageID) REFERENCES ppaMetaDataStorage (metaDataStorageID)
) ENGINE=InnoDB
