CREATE TABLE `ppaDataStorageFlag` (
  dataStorageFlagID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dataStorageID BIGINT NOT NULL,
  dataFlagID CHAR(10) NOT NULL,
  FOREIGN KEY (dataStorageID) REFERENCES ppaDataStorage (dataStorageID),
  FOREIGN KEY (dataFlagID) REFERENCES ppaDataFlag (dataFlagID)
) ENGINE=InnoDB
