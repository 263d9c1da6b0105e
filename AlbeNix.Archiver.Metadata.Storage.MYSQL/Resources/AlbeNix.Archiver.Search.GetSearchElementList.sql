CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSearchElementList` (IN l_LANGUAGEID VARCHAR(10), IN l_DOCUMENTTYPEID CHAR(10), IN l_GROUPACCESS INT)
BEGIN
  SELECT e.elementID, e.textID, IFNULL(t.text, e.textID) AS text, e.type, e.documentTypeID, e.searchFunction, e.isUserDependent, e.groupAccess
    FROM ppaSearchElements e LEFT JOIN ppaText t ON t.textID = e.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(l_LANGUAGEID)
    WHERE e.documentTypeID = l_DOCUMENTTYPEID AND e.groupAccess <= IFNULL(l_GROUPACCESS, 0)
    ORDER BY e.textID;
END
