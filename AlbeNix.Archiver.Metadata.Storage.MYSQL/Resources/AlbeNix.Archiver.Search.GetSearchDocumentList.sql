CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSearchDocumentList` (IN l_LANGUAGEID VARCHAR(10), IN l_GROUPACCESS INT)
BEGIN
  -- The searchable document types a user of this access level (UserTypeEnum) may open, with their names.
  SELECT d.documentTypeID, d.textID, IFNULL(t.text, d.textID) AS text, d.iconID, d.imageID, d.orderID, d.hasData, d.audit, d.groupAccess
    FROM ppaDocumentType d LEFT JOIN ppaText t ON t.textID = d.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(l_LANGUAGEID)
    WHERE d.searchVisible = 1 AND d.groupAccess <= IFNULL(l_GROUPACCESS, 0)
    ORDER BY d.orderID, d.documentTypeID;
END
