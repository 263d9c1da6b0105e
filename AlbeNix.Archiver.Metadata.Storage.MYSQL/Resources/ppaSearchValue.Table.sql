CREATE TABLE `ppaSearchValue` (
  searchValueID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  elementID BIGINT NOT NULL,
  textID VARCHAR(100) NOT NULL,
  constant VARCHAR(255) NULL,
  UNIQUE KEY ixValue (elementID, textID),
  FOREIGN KEY (elementID) REFERENCES ppaSearchElements (elementID)
) ENGINE=InnoDB
