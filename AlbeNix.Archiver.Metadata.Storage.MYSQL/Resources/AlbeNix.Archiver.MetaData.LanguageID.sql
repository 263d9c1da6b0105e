CREATE FUNCTION `AlbeNix_Archiver_MetaData_LanguageID` (l_LANGUAGEID VARCHAR(10)) RETURNS VARCHAR(10)
  READS SQL DATA
BEGIN
  -- The language asked for, else its neutral language (en for en-US), else English, else any stored language.
  RETURN COALESCE((SELECT languageID FROM ppaLanguages WHERE languageID = l_LANGUAGEID),
    (SELECT languageID FROM ppaLanguages WHERE languageID = LEFT(l_LANGUAGEID, 2)),
    (SELECT languageID FROM ppaLanguages WHERE languageID = 'en'),
    (SELECT MIN(languageID) FROM ppaLanguages));
END
