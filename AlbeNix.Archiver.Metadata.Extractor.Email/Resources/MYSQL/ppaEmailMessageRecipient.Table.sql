CREATE TABLE `ppaEmailMessageRecipient` (
  emailMessageRecipientID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  metaDataStorageID BIGINT NOT NULL,
  seqNumber INT NOT NULL,
  recipientTypeID VARCHAR(10) NOT NULL,
  name VARCHAR(255) NULL,
  emailAddress VARCHAR(133) NULL,
  UNIQUE KEY ixRecipient (metaDataStorageID, seqNumber),
  FOREIGN KEY (metaDataStorageID) REFERENCES ppaMetaDataStorage (metaDataStorageID)
) ENGINE=InnoDB
