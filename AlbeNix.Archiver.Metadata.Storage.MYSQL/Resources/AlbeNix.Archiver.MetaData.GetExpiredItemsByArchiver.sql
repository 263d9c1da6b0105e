CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetExpiredItemsByArchiver` (IN l_ARCHIVERPATH VARCHAR(255), IN l_FILTERMARKED VARCHAR(1))
BEGIN
  SELECT l.metaDataSourceLocationID, l.metaDataStorageID, l.expiryDate
    FROM ppaMetaDataSourceLocation l
    WHERE l.archiver = l_ARCHIVERPATH AND l.expiryDate IS NOT NULL AND l.expiryDate < NOW() AND l.parentMetaDataSourceLocationID IS NULL
      AND (l_FILTERMARKED <> '1' OR EXISTS (SELECT 1 FROM ppaMetaDataStorageFlag f WHERE f.metaDataSourceLocationID = l.metaDataSourceLocationID AND f.metaDataFlagID = 'MARK_ARDEL'));
END
