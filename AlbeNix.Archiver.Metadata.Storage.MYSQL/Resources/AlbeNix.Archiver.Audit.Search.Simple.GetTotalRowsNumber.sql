CREATE PROCEDURE `AlbeNix_Archiver_Audit_Search_Simple_GetTotalRowsNumber` (IN l_SearchCriteria VARCHAR(256))
BEGIN
  SELECT COUNT(*)
    FROM ppaAuditLog a LEFT JOIN ppaAuditLogType y ON y.auditLogTypeID = a.auditLogTypeID
      LEFT JOIN ppaText t ON t.textID = y.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(NULL)
    WHERE CONCAT_WS(' ', a.loginName, a.hostName, a.appName, t.text, a.auditLogTypeID) LIKE CONCAT('%', l_SearchCriteria, '%');
END
