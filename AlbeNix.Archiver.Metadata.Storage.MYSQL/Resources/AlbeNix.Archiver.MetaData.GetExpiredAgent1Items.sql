CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetExpiredAgent1Items` ()
BEGIN
  SELECT a.metaDataSourceLocationID, l.metaDataStorageID, a.expiryDateAgent1
    FROM ppaMetaDataAgent a JOIN ppaMetaDataSourceLocation l ON l.metaDataSourceLocationID = a.metaDataSourceLocationID
    WHERE a.expiryDateAgent1 IS NOT NULL AND a.expiryDateAgent1 < NOW()
      AND NOT EXISTS (SELECT 1 FROM ppaMetaDataStorageFlag f WHERE f.metaDataSourceLocationID = a.metaDataSourceLocationID AND f.metaDataFlagID IN ('ISCREM', 'NO_STUB', 'ISREM'));
END
