CREATE PROCEDURE `PPA_Audit_Search_Advanced_Criteria_User_EW` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT auditLogID FROM ppaAuditLog WHERE loginName LIKE CONCAT('%', l_VALUE);
END
