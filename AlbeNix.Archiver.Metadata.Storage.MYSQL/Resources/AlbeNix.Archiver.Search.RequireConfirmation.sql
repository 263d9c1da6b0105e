CREATE PROCEDURE `AlbeNix_Archiver_Search_RequireConfirmation` (IN l_DocType CHAR(10), IN l_USERGUID CHAR(36), IN l_GROUPGUID CHAR(36),
  IN l_StartIndex INT, IN l_EndIndex INT, IN l_SortColumn VARCHAR(30), IN l_SortOrder VARCHAR(4))
BEGIN
  -- Rows l_StartIndex to l_EndIndex (from 1) of the items of a document type marked for deletion from the archive, as its base view
  -- shows them, sorted by one of its sortable grid columns.
  DECLARE v_view, v_sort VARCHAR(100);
  SET v_view = IFNULL((SELECT v.TABLE_NAME FROM ppaDocumentType d JOIN information_schema.VIEWS v ON v.TABLE_SCHEMA = DATABASE()
    AND v.TABLE_NAME = REPLACE(REPLACE(REPLACE(d.baseView, '[', ''), ']', ''), '.', '_') WHERE d.documentTypeID = l_DocType), 'ppaMetaDataSourceLocation');
  SET v_sort = IFNULL((SELECT fieldName FROM ppaSearchColumn WHERE documentTypeID = l_DocType AND canSort = 1
    AND fieldName = REPLACE(REPLACE(l_SortColumn, '[', ''), ']', '') LIMIT 1), 'metaDataSourceLocationID');
  SET @ppaSearchSql = CONCAT('SELECT v.* FROM `', v_view, '` v WHERE EXISTS (SELECT 1 FROM ppaMetaDataStorageFlag f ',
    'WHERE f.metaDataSourceLocationID = v.metaDataSourceLocationID AND f.metaDataFlagID = ''MARK_ARDEL'') ',
    'AND AlbeNix_Archiver_Search_Permission(v.metaDataSourceLocationID, ?, ?) ORDER BY `', v_sort, '` ', IF(UPPER(l_SortOrder) = 'DESC', 'DESC', 'ASC'), ' LIMIT ?, ?');
  SET @ppaSearchUser = l_USERGUID, @ppaSearchGroup = l_GROUPGUID, @ppaSearchOffset = GREATEST(IFNULL(l_StartIndex, 1), 1) - 1,
    @ppaSearchRows = GREATEST(IFNULL(l_EndIndex, 0) - GREATEST(IFNULL(l_StartIndex, 1), 1) + 1, 0);
  PREPARE ppaSearchStatement FROM @ppaSearchSql;
  EXECUTE ppaSearchStatement USING @ppaSearchUser, @ppaSearchGroup, @ppaSearchOffset, @ppaSearchRows;
  DEALLOCATE PREPARE ppaSearchStatement;
END
