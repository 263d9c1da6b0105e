CREATE TABLE `ppaSearchElements` (
  elementID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  textID VARCHAR(100) NOT NULL,
  type VARCHAR(255) NULL,
  documentTypeID CHAR(10) NOT NULL,
  searchFunction VARCHAR(255) NULL,
  isUserDependent BIT NOT NULL DEFAULT 0,
  groupAccess INT NOT NULL DEFAULT 0,
  UNIQUE KEY ixElement (documentTypeID, textID)
) ENGINE=InnoDB
