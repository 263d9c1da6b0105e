CREATE TABLE `ppaMetaDataAdditionalLocation` (
  metaDataAdditionalLocationID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  metaDataSourceLocationID BIGINT NOT NULL,
  additionalLocation VARCHAR(1000) NOT NULL,
  additionalName VARCHAR(255) NULL,
  additionalEntryID VARCHAR(255) NOT NULL,
  KEY ixLocation (metaDataSourceLocationID)
) ENGINE=InnoDB
