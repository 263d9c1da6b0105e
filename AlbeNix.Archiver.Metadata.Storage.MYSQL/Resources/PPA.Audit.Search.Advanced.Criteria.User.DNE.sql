CREATE PROCEDURE `PPA_Audit_Search_Advanced_Criteria_User_DNE` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT auditLogID FROM ppaAuditLog WHERE IFNULL(loginName, '') <> l_VALUE;
END
