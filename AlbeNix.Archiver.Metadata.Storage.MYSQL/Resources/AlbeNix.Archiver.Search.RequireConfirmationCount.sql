CREATE PROCEDURE `AlbeNix_Archiver_Search_RequireConfirmationCount` (IN l_USERGUID CHAR(36), IN l_GROUPGUID CHAR(36))
BEGIN
  -- Items the content remover marked for deletion from the archive, waiting for a confirmation.
  SELECT COUNT(DISTINCT f.metaDataSourceLocationID) FROM ppaMetaDataStorageFlag f
    WHERE f.metaDataFlagID = 'MARK_ARDEL' AND AlbeNix_Archiver_Search_Permission(f.metaDataSourceLocationID, l_USERGUID, l_GROUPGUID);
END
