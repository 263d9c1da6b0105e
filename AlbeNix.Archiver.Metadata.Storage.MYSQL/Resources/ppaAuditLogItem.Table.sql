CREATE TABLE `ppaAuditLogItem` (
  auditLogItemID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  auditLogID BIGINT NOT NULL,
  metaDataSourceLocationID BIGINT NOT NULL,
  KEY ixAuditLog (auditLogID)
) ENGINE=InnoDB
