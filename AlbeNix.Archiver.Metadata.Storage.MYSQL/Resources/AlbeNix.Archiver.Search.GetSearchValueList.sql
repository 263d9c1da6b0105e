CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSearchValueList` (IN l_LANGUAGEID VARCHAR(10))
BEGIN
  SELECT v.searchValueID, v.elementID, v.textID, IFNULL(t.text, v.textID) AS text, v.constant
    FROM ppaSearchValue v LEFT JOIN ppaText t ON t.textID = v.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(l_LANGUAGEID)
    ORDER BY v.elementID, v.searchValueID;
END
