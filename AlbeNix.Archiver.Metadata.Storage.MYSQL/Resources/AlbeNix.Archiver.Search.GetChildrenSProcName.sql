CREATE PROCEDURE `AlbeNix_Archiver_Search_GetChildrenSProcName` (IN l_DOCUMENTTYPEID CHAR(10))
BEGIN
  SELECT getChildrenSProcName FROM ppaDocumentType WHERE documentTypeID = l_DOCUMENTTYPEID;
END
