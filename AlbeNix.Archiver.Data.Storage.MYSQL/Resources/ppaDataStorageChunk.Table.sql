CREATE TABLE `ppaDataStorageChunk` (
  dataStorageChunkID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dataStorageID BIGINT NOT NULL,
  chunkID INT NOT NULL,
  data LONGBLOB NOT NULL,
  UNIQUE KEY ixChunk (dataStorageID, chunkID),
  FOREIGN KEY (dataStorageID) REFERENCES ppaDataStorage (dataStorageID)
) ENGINE=InnoDB
