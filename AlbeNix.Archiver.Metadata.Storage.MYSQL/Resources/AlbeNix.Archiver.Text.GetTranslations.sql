CREATE PROCEDURE `AlbeNix_Archiver_Text_GetTranslations` (IN l_LANGUAGEID VARCHAR(10))
BEGIN
  SELECT t.textID, t.text FROM ppaText t WHERE t.languageID = AlbeNix_Archiver_MetaData_LanguageID(l_LANGUAGEID) ORDER BY t.textID;
END
