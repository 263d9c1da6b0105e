CREATE PROCEDURE `AlbeNix_Archiver_MetaData_DeleteWithChildren` (IN l_METADATASOURCELOCATIONID BIGINT, INOUT l_CONTENTIDS TEXT, INOUT l_ERRORCODE INT)
BEGIN
  DECLARE EXIT HANDLER FOR SQLEXCEPTION SET l_ERRORCODE = -1;
  CREATE TEMPORARY TABLE IF NOT EXISTS tmpDeleteLocations (id BIGINT PRIMARY KEY, storageID BIGINT);
  DELETE FROM tmpDeleteLocations;
  INSERT INTO tmpDeleteLocations SELECT metaDataSourceLocationID, metaDataStorageID FROM ppaMetaDataSourceLocation
    WHERE metaDataSourceLocationID = l_METADATASOURCELOCATIONID OR parentMetaDataSourceLocationID = l_METADATASOURCELOCATIONID;
  SET l_CONTENTIDS = (SELECT GROUP_CONCAT(DISTINCT s.contentID) FROM tmpDeleteLocations d JOIN ppaMetaDataStorage s ON s.metaDataStorageID = d.storageID);
  DELETE f FROM ppaMetaDataStorageFlag f JOIN tmpDeleteLocations d ON d.id = f.metaDataSourceLocationID;
  DELETE l FROM ppaMetaDataSourceLocation l JOIN tmpDeleteLocations d ON d.id = l.metaDataSourceLocationID;
  DELETE t FROM ppaMetaDataFullText t JOIN tmpDeleteLocations d ON d.storageID = t.metaDataStorageID
    WHERE NOT EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation l WHERE l.metaDataStorageID = d.storageID);
  DELETE s FROM ppaMetaDataStorage s JOIN tmpDeleteLocations d ON d.storageID = s.metaDataStorageID
    WHERE NOT EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation l WHERE l.metaDataStorageID = d.storageID);
  SET l_CONTENTIDS = IFNULL(l_CONTENTIDS, '');
  SET l_ERRORCODE = IF(l_CONTENTIDS = '', -1, 0);
END
