CREATE PROCEDURE `PPA_Audit_Search_Advanced_Criteria_Date_IA` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT auditLogID FROM ppaAuditLog WHERE DATE(auditDate) > DATE(l_VALUE);
END
