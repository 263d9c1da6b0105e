CREATE TABLE `ppaMetaDataStorage` (
  metaDataStorageID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  contentID CHAR(47) NOT NULL,
  encryptionID CHAR(32) NOT NULL,
  dataID BIGINT NOT NULL DEFAULT 0,
  dataVaultID BIGINT NOT NULL,
  dataVaultLocationID BIGINT NOT NULL,
  documentTypeID CHAR(10) NULL,
  contentType VARCHAR(255) NULL,
  size BIGINT NOT NULL DEFAULT 0,
  dateStored DATETIME NOT NULL,
  UNIQUE KEY ixContent (contentID, encryptionID, dataVaultID)
) ENGINE=InnoDB
