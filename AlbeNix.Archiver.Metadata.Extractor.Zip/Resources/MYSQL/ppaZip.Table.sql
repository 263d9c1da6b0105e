CREATE TABLE `ppaZip` (
  zipID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  metaDataStorageID BIGINT NOT NULL,
  comment VARCHAR(450) NULL,
  UNIQUE KEY ixStorage (metaDataStorageID),
  FOREIGN KEY (metaDataStorageID) REFERENCES ppaMetaDataStorage (metaDataStorageID)
) ENGINE=InnoDB
