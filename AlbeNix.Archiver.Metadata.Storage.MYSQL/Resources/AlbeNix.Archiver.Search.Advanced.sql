CREATE PROCEDURE `AlbeNix_Archiver_Search_Advanced` (IN l_FileContents LONGTEXT, IN l_USERGUID CHAR(36), IN l_GROUPGUID CHAR(36))
BEGIN
  -- The items found (see Search.GetSearchCondition) that the user may see, as their document type's base view shows them.
  DECLARE v_view VARCHAR(64);
  CALL AlbeNix_Archiver_Search_GetSearchCondition(l_FileContents, v_view);
  IF v_view IS NULL THEN
    SELECT l.metaDataSourceLocationID, s.metaDataStorageID, l.name, l.extension, l.location, l.dateCreated, l.dateModified, s.size, s.documentTypeID
      FROM tmpSearchResult r JOIN ppaMetaDataSourceLocation l ON l.metaDataSourceLocationID = r.id JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
      WHERE AlbeNix_Archiver_Search_Permission(l.metaDataSourceLocationID, l_USERGUID, l_GROUPGUID)
      ORDER BY l.dateCreated DESC;
  ELSE
    SET @ppaSearchSql = CONCAT('SELECT v.* FROM `', v_view, '` v JOIN tmpSearchResult r ON r.id = v.metaDataSourceLocationID ',
      'WHERE AlbeNix_Archiver_Search_Permission(v.metaDataSourceLocationID, ?, ?) ORDER BY v.metaDataSourceLocationID DESC');
    SET @ppaSearchUser = l_USERGUID, @ppaSearchGroup = l_GROUPGUID;
    PREPARE ppaSearchStatement FROM @ppaSearchSql;
    EXECUTE ppaSearchStatement USING @ppaSearchUser, @ppaSearchGroup;
    DEALLOCATE PREPARE ppaSearchStatement;
  END IF;
END
