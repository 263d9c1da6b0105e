CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSearchCriteriaList` (IN l_LANGUAGEID VARCHAR(10))
BEGIN
  SELECT c.criteriaID, c.elementID, c.textID, IFNULL(t.text, c.textID) AS text, c.constant, c.showValue, c.orderID
    FROM ppaSearchCriteria c LEFT JOIN ppaText t ON t.textID = c.textID AND t.languageID = AlbeNix_Archiver_MetaData_LanguageID(l_LANGUAGEID)
    ORDER BY c.elementID, c.orderID;
END
