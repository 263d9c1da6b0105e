CREATE TABLE `ppaMetaDataLabel` (
  metaDataLabelID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  metaDataSourceLocationID BIGINT NOT NULL,
  label VARCHAR(255) NOT NULL,
  KEY ixLocation (metaDataSourceLocationID)
) ENGINE=InnoDB
