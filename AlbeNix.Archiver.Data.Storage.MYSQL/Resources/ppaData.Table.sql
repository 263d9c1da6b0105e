CREATE TABLE `ppaData` (
  dataID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  parentDataID BIGINT NOT NULL DEFAULT 0,
  dataStorageID BIGINT NOT NULL,
  dataSourceLocationID BIGINT NOT NULL,
  dateStored DATETIME NOT NULL,
  FOREIGN KEY (dataStorageID) REFERENCES ppaDataStorage (dataStorageID),
  FOREIGN KEY (dataSourceLocationID) REFERENCES ppaDataSourceLocation (dataSourceLocationID)
) ENGINE=InnoDB
