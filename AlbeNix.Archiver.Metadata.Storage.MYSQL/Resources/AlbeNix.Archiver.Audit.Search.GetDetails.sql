CREATE PROCEDURE `AlbeNix_Archiver_Audit_Search_GetDetails` (IN l_ID BIGINT)
BEGIN
  -- An audit entry with the data logged with it and the template (XSL) that shows that data.
  SELECT a.auditLogID, (SELECT iconID FROM ppaDocumentType WHERE documentTypeID = 'AUDIT') AS icon, a.loginName, a.hostName, a.appName,
      IFNULL(t.text, a.auditLogTypeID) AS action, a.auditLogTypeID, a.auditDate AS dateCreated, a.instanceName, a.xmlData, y.templateID, p.xsl
    FROM ppaAuditLog a LEFT JOIN ppaAuditLogType y ON y.auditLogTypeID = a.auditLogTypeID
      LEFT JOIN ppaText t ON t.textID = y.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(NULL)
      LEFT JOIN ppaTemplate p ON p.templateID = y.templateID
    WHERE a.auditLogID = l_ID;
END
