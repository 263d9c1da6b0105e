CREATE PROCEDURE `PPA_Audit_Search_Advanced_Criteria_Action_E` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT auditLogID FROM ppaAuditLog WHERE auditLogTypeID = l_VALUE;
END
