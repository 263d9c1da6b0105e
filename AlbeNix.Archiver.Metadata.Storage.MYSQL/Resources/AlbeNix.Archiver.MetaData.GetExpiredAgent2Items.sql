CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetExpiredAgent2Items` ()
BEGIN
  SELECT a.metaDataSourceLocationID, l.metaDataStorageID, a.expiryDateAgent2
    FROM ppaMetaDataAgent a JOIN ppaMetaDataSourceLocation l ON l.metaDataSourceLocationID = a.metaDataSourceLocationID
    WHERE a.expiryDateAgent2 IS NOT NULL AND a.expiryDateAgent2 < NOW()
      AND NOT EXISTS (SELECT 1 FROM ppaMetaDataStorageFlag f WHERE f.metaDataSourceLocationID = a.metaDataSourceLocationID AND f.metaDataFlagID IN ('ISREM', 'NO_IS_DEL', 'MARK_ISDEL'));
END
