CREATE PROCEDURE `AlbeNix_Archiver_MetaData_MarkAsDeletedWithChildren` (IN l_METADATASOURCELOCATIONID BIGINT, OUT l_ERRORCODE INT)
BEGIN
  INSERT INTO ppaMetaDataStorageFlag (metaDataStorageID, metaDataSourceLocationID, metaDataFlagID)
    SELECT l.metaDataStorageID, l.metaDataSourceLocationID, 'DEL' FROM ppaMetaDataSourceLocation l
    WHERE (l.metaDataSourceLocationID = l_METADATASOURCELOCATIONID OR l.parentMetaDataSourceLocationID = l_METADATASOURCELOCATIONID)
      AND NOT EXISTS (SELECT 1 FROM ppaMetaDataStorageFlag f WHERE f.metaDataSourceLocationID = l.metaDataSourceLocationID AND f.metaDataFlagID = 'DEL');
  SET l_ERRORCODE = IF(EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation WHERE metaDataSourceLocationID = l_METADATASOURCELOCATIONID), 0, -1);
END
