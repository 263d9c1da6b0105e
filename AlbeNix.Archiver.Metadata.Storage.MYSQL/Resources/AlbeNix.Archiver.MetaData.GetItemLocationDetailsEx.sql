CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetItemLocationDetailsEx` (IN l_METADATASOURCELOCATIONID BIGINT)
BEGIN
  SELECT l.locationID AS locationid, l.location, l.name, IFNULL(l.entryID, '') AS entryid, e.internetMessageID, l.metaDataSourceLocationID, l.metaDataStorageID,
      IFNULL(l.userGuid, '00000000-0000-0000-0000-000000000000') AS userGUID, IFNULL(l.managerGuid, '00000000-0000-0000-0000-000000000000') AS managerGUID,
      l.locationID AS itemGUID
    FROM ppaMetaDataSourceLocation l LEFT JOIN ppaEmailMessage e ON e.metaDataStorageID = l.metaDataStorageID
    WHERE l.metaDataSourceLocationID = l_METADATASOURCELOCATIONID;
END
