CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSearchGridColumns` (IN l_LANGUAGEID VARCHAR(10), IN l_DOCUMENTTYPEID CHAR(10))
BEGIN
  SELECT c.searchColumnID, c.orderID, c.textID, IFNULL(t.text, c.textID) AS text, c.type, c.fieldName, c.documentTypeID, c.formatProvider, c.formatSpecifier,
      c.canEdit, c.editValidator, c.saveSProc, c.getAllSProc, c.canSort, c.isPrimary, c.displaySize, c.isCropable
    FROM ppaSearchColumn c LEFT JOIN ppaText t ON t.textID = c.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(l_LANGUAGEID)
    WHERE c.documentTypeID = l_DOCUMENTTYPEID
    ORDER BY c.orderID;
END
