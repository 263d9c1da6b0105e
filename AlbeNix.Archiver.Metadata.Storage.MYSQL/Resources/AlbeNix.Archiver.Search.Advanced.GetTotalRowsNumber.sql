CREATE PROCEDURE `AlbeNix_Archiver_Search_Advanced_GetTotalRowsNumber` (IN l_FileContents LONGTEXT, IN l_USERGUID CHAR(36), IN l_GROUPGUID CHAR(36))
BEGIN
  DECLARE v_view VARCHAR(64);
  CALL AlbeNix_Archiver_Search_GetSearchCondition(l_FileContents, v_view);
  SET @ppaSearchSql = CONCAT('SELECT COUNT(*) FROM tmpSearchResult r ',
    IF(v_view IS NULL, 'JOIN ppaMetaDataSourceLocation v ON v.metaDataSourceLocationID = r.id ', CONCAT('JOIN `', v_view, '` v ON v.metaDataSourceLocationID = r.id ')),
    'WHERE AlbeNix_Archiver_Search_Permission(v.metaDataSourceLocationID, ?, ?)');
  SET @ppaSearchUser = l_USERGUID, @ppaSearchGroup = l_GROUPGUID;
  PREPARE ppaSearchStatement FROM @ppaSearchSql;
  EXECUTE ppaSearchStatement USING @ppaSearchUser, @ppaSearchGroup;
  DEALLOCATE PREPARE ppaSearchStatement;
END
