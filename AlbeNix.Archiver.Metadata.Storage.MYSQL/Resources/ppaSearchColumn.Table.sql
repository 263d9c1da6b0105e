CREATE TABLE `ppaSearchColumn` (
  searchColumnID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  orderID INT NOT NULL,
  textID VARCHAR(100) NULL,
  type VARCHAR(255) NULL,
  fieldName VARCHAR(100) NULL,
  documentTypeID CHAR(10) NOT NULL,
  formatProvider VARCHAR(255) NULL,
  formatSpecifier VARCHAR(50) NULL,
  canEdit BIT NOT NULL DEFAULT 0,
  editValidator VARCHAR(255) NULL,
  saveSProc VARCHAR(255) NULL,
  getAllSProc VARCHAR(255) NULL,
  canSort BIT NOT NULL DEFAULT 0,
  isPrimary BIT NOT NULL DEFAULT 0,
  displaySize VARCHAR(10) NULL,
  isCropable BIT NOT NULL DEFAULT 0,
  UNIQUE KEY ixColumn (documentTypeID, orderID)
) ENGINE=InnoDB
