CREATE TABLE `ppaMetaDataAgent` (
  metaDataSourceLocationID BIGINT NOT NULL PRIMARY KEY,
  agentEntry VARCHAR(255) NULL,
  expiryDateAgent1 DATETIME NULL,
  expiryDateAgent2 DATETIME NULL
) ENGINE=InnoDB
