CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSearchSProcNames` (IN l_DOCUMENTTYPEID CHAR(10))
BEGIN
  -- Bracketed like the SQL Server names, so that callers can make the row-count procedure's name
  -- by putting .GetTotalRowsNumber before the closing bracket.
  SELECT IF(LEFT(simpleSearchSProcName, 1) = '[', simpleSearchSProcName, CONCAT('[', simpleSearchSProcName, ']')) AS simpleSearchSProcName,
      IF(LEFT(advSearchSProcName, 1) = '[', advSearchSProcName, CONCAT('[', advSearchSProcName, ']')) AS advSearchSProcName, getChildrenSProcName
    FROM ppaDocumentType WHERE documentTypeID = l_DOCUMENTTYPEID;
END
