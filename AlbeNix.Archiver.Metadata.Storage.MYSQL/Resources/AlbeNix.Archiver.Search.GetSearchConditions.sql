CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSearchConditions` (IN l_LANGUAGEID VARCHAR(10))
BEGIN
  SELECT c.searchConditionID, c.textID, IFNULL(t.text, c.textID) AS text, c.constant
    FROM ppaSearchCondition c LEFT JOIN ppaText t ON t.textID = c.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(l_LANGUAGEID)
    ORDER BY c.searchConditionID;
END
