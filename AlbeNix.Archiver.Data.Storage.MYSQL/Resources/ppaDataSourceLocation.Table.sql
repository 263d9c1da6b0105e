CREATE TABLE `ppaDataSourceLocation` (
  dataSourceLocationID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  locationID CHAR(32) NOT NULL,
  name VARCHAR(255) NULL,
  location VARCHAR(255) NULL,
  dataSourceLocationTypeID CHAR(10) NULL,
  dateCreated DATETIME NULL,
  dateModified DATETIME NULL,
  userGuid CHAR(36) NULL,
  managerGuid CHAR(36) NULL,
  UNIQUE KEY ixLocationID (locationID)
) ENGINE=InnoDB
