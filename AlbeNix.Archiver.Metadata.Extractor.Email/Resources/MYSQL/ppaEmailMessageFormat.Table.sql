CREATE TABLE `ppaEmailMessageFormat` (
  emailMessageFormatID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  metaDataStorageID BIGINT NOT NULL,
  emailMessageFormatTypeID VARCHAR(10) NOT NULL,
  UNIQUE KEY ixStorage (metaDataStorageID),
  FOREIGN KEY (metaDataStorageID) REFERENCES ppaMetaDataStorage (metaDataStorageID)
) ENGINE=InnoDB
