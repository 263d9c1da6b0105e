CREATE PROCEDURE `AlbeNix_Archiver_UpdateArchiverExpiryDate` (IN l_Archiver VARCHAR(255), IN l_DatePart VARCHAR(12), IN l_Value INT, IN l_Datetime DATETIME)
BEGIN
  -- The items this archiver stored expire l_Value days or years after they were archived, or at
  -- l_Datetime when the date part is "custom".
  UPDATE ppaMetaDataSourceLocation SET expiryDate = CASE LOWER(l_DatePart) WHEN 'day' THEN DATE_ADD(dateArchived, INTERVAL l_Value DAY)
      WHEN 'year' THEN DATE_ADD(dateArchived, INTERVAL l_Value YEAR) ELSE l_Datetime END
    WHERE archiver = l_Archiver;
END
