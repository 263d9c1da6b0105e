CREATE TABLE `ppaMetaDataStorageFlag` (
  metaDataStorageFlagID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  metaDataStorageID BIGINT NOT NULL,
  metaDataSourceLocationID BIGINT NOT NULL,
  metaDataFlagID CHAR(10) NOT NULL,
  FOREIGN KEY (metaDataFlagID) REFERENCES ppaMetaDataFlag (metaDataFlagID)
) ENGINE=InnoDB
