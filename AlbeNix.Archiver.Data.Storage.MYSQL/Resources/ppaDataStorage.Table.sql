CREATE TABLE `ppaDataStorage` (
  dataStorageID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  contentID CHAR(47) NOT NULL,
  encryptionID CHAR(32) NOT NULL,
  compressionMethodID CHAR(10) NOT NULL,
  encryptionMethodID CHAR(10) NOT NULL,
  checksum INT NULL,
  dateStored DATETIME NOT NULL,
  UNIQUE KEY ixContent (contentID, encryptionID),
  FOREIGN KEY (compressionMethodID) REFERENCES ppaCompressionMethod (compressionMethodID),
  FOREIGN KEY (encryptionMethodID) REFERENCES ppaEncryptionMethod (encryptionMethodID)
) ENGINE=InnoDB
