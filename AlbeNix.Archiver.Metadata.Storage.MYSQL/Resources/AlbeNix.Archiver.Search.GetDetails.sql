CREATE PROCEDURE `AlbeNix_Archiver_Search_GetDetails` (IN l_ID BIGINT, IN l_USERGUID CHAR(36), IN l_GROUPGUID CHAR(36))
BEGIN
  -- An item the user may see, as its document type's base view shows it, then its child items (attachments, archive entries).
  DECLARE v_view VARCHAR(64);
  IF AlbeNix_Archiver_Search_Permission(l_ID, l_USERGUID, l_GROUPGUID) THEN
    SET v_view = (SELECT v.TABLE_NAME FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
        JOIN ppaDocumentType d ON d.documentTypeID = s.documentTypeID
        JOIN information_schema.VIEWS v ON v.TABLE_SCHEMA = DATABASE() AND v.TABLE_NAME = REPLACE(REPLACE(REPLACE(d.baseView, '[', ''), ']', ''), '.', '_')
      WHERE l.metaDataSourceLocationID = l_ID);
    IF v_view IS NULL THEN
      SELECT l.metaDataSourceLocationID, s.metaDataStorageID, l.name, l.extension, l.location, l.dateCreated, l.dateModified, s.size, s.documentTypeID, s.contentType
        FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID WHERE l.metaDataSourceLocationID = l_ID;
    ELSE
      SET @ppaSearchSql = CONCAT('SELECT * FROM `', v_view, '` WHERE metaDataSourceLocationID = ?'), @ppaSearchID = l_ID;
      PREPARE ppaSearchStatement FROM @ppaSearchSql;
      EXECUTE ppaSearchStatement USING @ppaSearchID;
      DEALLOCATE PREPARE ppaSearchStatement;
    END IF;
    SELECT c.metaDataSourceLocationID, s.metaDataStorageID, c.name, c.extension, s.size, s.documentTypeID, s.contentType,
        EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation g WHERE g.parentMetaDataSourceLocationID = c.metaDataSourceLocationID) AS hasChildren
      FROM ppaMetaDataSourceLocation c JOIN ppaMetaDataStorage s ON s.metaDataStorageID = c.metaDataStorageID
      WHERE c.parentMetaDataSourceLocationID = l_ID ORDER BY c.metaDataSourceLocationID;
  END IF;
END
