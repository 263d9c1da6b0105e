CREATE PROCEDURE `PPA_Audit_Search_Advanced_Criteria_Host_DNSW` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT auditLogID FROM ppaAuditLog WHERE IFNULL(hostName, '') NOT LIKE CONCAT(l_VALUE, '%');
END
