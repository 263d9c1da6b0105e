CREATE TABLE `ppaMetaDataPermission` (
  metaDataPermissionID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  metaDataSourceLocationID BIGINT NOT NULL,
  guid CHAR(36) NOT NULL,
  UNIQUE KEY ixPermission (metaDataSourceLocationID, guid)
) ENGINE=InnoDB
