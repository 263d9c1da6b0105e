CREATE PROCEDURE `AlbeNix_Archiver_Audit_Search_Advanced` (IN l_FileContents LONGTEXT)
BEGIN
  -- The audit entries found by the audit criteria (see Search.GetSearchCondition).
  DECLARE v_view VARCHAR(64);
  CALL AlbeNix_Archiver_Search_GetSearchCondition(l_FileContents, v_view);
  SELECT a.auditLogID, (SELECT iconID FROM ppaDocumentType WHERE documentTypeID = 'AUDIT') AS icon, a.loginName, a.hostName, a.appName,
      IFNULL(t.text, a.auditLogTypeID) AS action, a.auditLogTypeID, a.auditDate AS dateCreated
    FROM tmpSearchResult r JOIN ppaAuditLog a ON a.auditLogID = r.id LEFT JOIN ppaAuditLogType y ON y.auditLogTypeID = a.auditLogTypeID
      LEFT JOIN ppaText t ON t.textID = y.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(NULL)
    ORDER BY a.auditDate DESC;
END
