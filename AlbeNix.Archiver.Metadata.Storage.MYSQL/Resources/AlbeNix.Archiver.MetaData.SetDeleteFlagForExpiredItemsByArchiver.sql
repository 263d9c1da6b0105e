CREATE PROCEDURE `AlbeNix_Archiver_MetaData_SetDeleteFlagForExpiredItemsByArchiver` (IN l_ARCHIVER VARCHAR(255))
BEGIN
  INSERT INTO ppaMetaDataStorageFlag (metaDataStorageID, metaDataSourceLocationID, metaDataFlagID)
    SELECT l.metaDataStorageID, l.metaDataSourceLocationID, 'MARK_ARDEL' FROM ppaMetaDataSourceLocation l
    WHERE l.archiver = l_ARCHIVER AND l.expiryDate IS NOT NULL AND l.expiryDate < NOW() AND l.parentMetaDataSourceLocationID IS NULL
      AND NOT EXISTS (SELECT 1 FROM ppaMetaDataStorageFlag f WHERE f.metaDataSourceLocationID = l.metaDataSourceLocationID AND f.metaDataFlagID IN ('MARK_ARDEL', 'NO_AR_DEL'));
END
