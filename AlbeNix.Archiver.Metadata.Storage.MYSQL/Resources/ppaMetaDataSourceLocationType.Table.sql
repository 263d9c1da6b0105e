CREATE TABLE `ppaMetaDataSourceLocationType` (
  metaDataSourceLocationTypeID CHAR(10) NOT NULL PRIMARY KEY,
  description VARCHAR(255) NULL
) ENGINE=InnoDB
