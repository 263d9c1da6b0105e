CREATE PROCEDURE `AlbeNix_Archiver_Search_Simple_GetTotalRowsNumber` (IN l_SearchCriteria VARCHAR(256), IN l_USERGUID CHAR(36), IN l_GROUPGUID CHAR(36))
BEGIN
  SELECT COUNT(*) FROM ppaMetaDataSourceLocation l LEFT JOIN ppaMetaDataFullText t ON t.metaDataStorageID = l.metaDataStorageID
    WHERE (l.name LIKE CONCAT('%', l_SearchCriteria, '%') OR t.dataFullText LIKE CONCAT('%', l_SearchCriteria, '%'))
      AND AlbeNix_Archiver_Search_Permission(l.metaDataSourceLocationID, l_USERGUID, l_GROUPGUID);
END
