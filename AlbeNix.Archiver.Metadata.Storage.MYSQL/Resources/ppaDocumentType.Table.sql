CREATE TABLE `ppaDocumentType` (
  documentTypeID CHAR(10) NOT NULL PRIMARY KEY,
  textID VARCHAR(100) NULL,
  iconID INT NULL,
  imageID INT NULL,
  simpleSearchSProcName VARCHAR(255) NULL,
  advSearchSProcName VARCHAR(255) NULL,
  getChildrenSProcName VARCHAR(255) NULL,
  sortColumnTableSource VARCHAR(255) NULL,
  sortColumnTableSourceCondition VARCHAR(255) NULL,
  baseView VARCHAR(255) NULL,
  orderID INT NULL,
  searchVisible BIT NOT NULL DEFAULT 1,
  hasData BIT NOT NULL DEFAULT 1,
  audit BIT NOT NULL DEFAULT 0,
  groupAccess INT NOT NULL DEFAULT 0
) ENGINE=InnoDB
