CREATE TABLE `ppaSearchCriteria` (
  criteriaID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  elementID BIGINT NOT NULL,
  textID VARCHAR(100) NOT NULL,
  constant VARCHAR(255) NULL,
  showValue BIT NOT NULL DEFAULT 1,
  orderID INT NOT NULL DEFAULT 0,
  UNIQUE KEY ixCriteria (elementID, textID),
  FOREIGN KEY (elementID) REFERENCES ppaSearchElements (elementID)
) ENGINE=InnoDB
