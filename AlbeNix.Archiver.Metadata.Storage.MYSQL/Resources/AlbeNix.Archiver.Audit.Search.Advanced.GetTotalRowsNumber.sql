CREATE PROCEDURE `AlbeNix_Archiver_Audit_Search_Advanced_GetTotalRowsNumber` (IN l_FileContents LONGTEXT)
BEGIN
  DECLARE v_view VARCHAR(64);
  CALL AlbeNix_Archiver_Search_GetSearchCondition(l_FileContents, v_view);
  SELECT COUNT(*) FROM tmpSearchResult r JOIN ppaAuditLog a ON a.auditLogID = r.id;
END
