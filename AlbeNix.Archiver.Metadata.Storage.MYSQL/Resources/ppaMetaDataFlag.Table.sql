CREATE TABLE `ppaMetaDataFlag` (
  metaDataFlagID CHAR(10) NOT NULL PRIMARY KEY,
  description VARCHAR(1000) NULL
) ENGINE=InnoDB
