CREATE PROCEDURE `AlbeNix_Archiver_MetaData_DeleteWithChildren` (IN l_METADATASOURCELOCATIONID BIGINT, INOUT l_CONTENTIDS TEXT, INOUT l_ERRORCODE INT)
BEGIN
  DECLARE l_DONE INT DEFAULT 0;
  DECLARE l_TABLE, l_COLUMN VARCHAR(64);
  DECLARE cReferences CURSOR FOR SELECT TABLE_NAME, COLUMN_NAME FROM information_schema.KEY_COLUMN_USAGE
    WHERE TABLE_SCHEMA = DATABASE() AND REFERENCED_TABLE_NAME = 'ppaMetaDataStorage';
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET l_DONE = 1;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION SET l_ERRORCODE = -1;
  CREATE TEMPORARY TABLE IF NOT EXISTS tmpDeleteLocations (id BIGINT PRIMARY KEY, storageID BIGINT);
  DELETE FROM tmpDeleteLocations;
  INSERT INTO tmpDeleteLocations SELECT metaDataSourceLocationID, metaDataStorageID FROM ppaMetaDataSourceLocation
    WHERE metaDataSourceLocationID = l_METADATASOURCELOCATIONID OR parentMetaDataSourceLocationID = l_METADATASOURCELOCATIONID;
  SET l_CONTENTIDS = (SELECT GROUP_CONCAT(DISTINCT s.contentID) FROM tmpDeleteLocations d JOIN ppaMetaDataStorage s ON s.metaDataStorageID = d.storageID);
  DELETE f FROM ppaMetaDataStorageFlag f JOIN tmpDeleteLocations d ON d.id = f.metaDataSourceLocationID;
  DELETE a FROM ppaMetaDataAdditionalLocation a JOIN tmpDeleteLocations d ON d.id = a.metaDataSourceLocationID;
  DELETE a FROM ppaMetaDataAgent a JOIN tmpDeleteLocations d ON d.id = a.metaDataSourceLocationID;
  DELETE l FROM ppaMetaDataSourceLocation l JOIN tmpDeleteLocations d ON d.id = l.metaDataSourceLocationID;
  -- The extractors' rows of content no location refers to any more, so that the content row can go.
  DELETE d FROM tmpDeleteLocations d WHERE EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation l WHERE l.metaDataStorageID = d.storageID);
  OPEN cReferences;
  references_loop: LOOP
    FETCH cReferences INTO l_TABLE, l_COLUMN;
    IF l_DONE = 1 THEN LEAVE references_loop; END IF;
    SET @deleteReferences = CONCAT('DELETE x FROM `', l_TABLE, '` x JOIN tmpDeleteLocations d ON d.storageID = x.`', l_COLUMN, '`');
    PREPARE deleteReferences FROM @deleteReferences;
    EXECUTE deleteReferences;
    DEALLOCATE PREPARE deleteReferences;
  END LOOP;
  CLOSE cReferences;
  DELETE t FROM ppaMetaDataFullText t JOIN tmpDeleteLocations d ON d.storageID = t.metaDataStorageID
    WHERE NOT EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation l WHERE l.metaDataStorageID = d.storageID);
  DELETE s FROM ppaMetaDataStorage s JOIN tmpDeleteLocations d ON d.storageID = s.metaDataStorageID
    WHERE NOT EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation l WHERE l.metaDataStorageID = d.storageID);
  SET l_CONTENTIDS = IFNULL(l_CONTENTIDS, '');
  SET l_ERRORCODE = IF(l_CONTENTIDS = '', -1, 0);
END
