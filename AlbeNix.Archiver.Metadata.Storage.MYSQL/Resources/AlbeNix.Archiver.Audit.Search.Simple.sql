CREATE PROCEDURE `AlbeNix_Archiver_Audit_Search_Simple` (IN l_SearchCriteria VARCHAR(256))
BEGIN
  SELECT a.auditLogID, (SELECT iconID FROM ppaDocumentType WHERE documentTypeID = 'AUDIT') AS icon, a.loginName, a.hostName, a.appName,
      IFNULL(t.text, a.auditLogTypeID) AS action, a.auditLogTypeID, a.auditDate AS dateCreated
    FROM ppaAuditLog a LEFT JOIN ppaAuditLogType y ON y.auditLogTypeID = a.auditLogTypeID
      LEFT JOIN ppaText t ON t.textID = y.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(NULL)
    WHERE CONCAT_WS(' ', a.loginName, a.hostName, a.appName, t.text, a.auditLogTypeID) LIKE CONCAT('%', l_SearchCriteria, '%')
    ORDER BY a.auditDate DESC;
END
