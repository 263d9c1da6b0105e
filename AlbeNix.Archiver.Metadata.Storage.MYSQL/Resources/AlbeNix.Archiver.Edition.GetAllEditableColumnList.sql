CREATE PROCEDURE `AlbeNix_Archiver_Edition_GetAllEditableColumnList` (IN l_LANGUAGEID VARCHAR(10))
BEGIN
  SELECT c.searchColumnID, c.orderID, c.textID, IFNULL(t.text, c.textID) AS text, c.type, c.fieldName, c.documentTypeID, c.editValidator, c.saveSProc, c.getAllSProc
    FROM ppaSearchColumn c LEFT JOIN ppaText t ON t.textID = c.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(l_LANGUAGEID)
    WHERE c.canEdit = 1
    ORDER BY c.documentTypeID, c.orderID;
END
