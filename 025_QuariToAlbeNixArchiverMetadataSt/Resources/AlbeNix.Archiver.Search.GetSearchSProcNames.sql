CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSearchSProcNames` (IN l_DOCUMENTTYPEID CHAR(10))
BEGIN
  SELECT simpleSearchSProcName, advSearchSProcName, getChildrenSProcName FROM ppaDocumentType WHERE documentTypeID = l_DOCUMENTTYPEID;
END
