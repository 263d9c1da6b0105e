CREATE PROCEDURE `AlbeNix_Archiver_Search_Simple` (IN l_SearchCriteria VARCHAR(256), IN l_USERGUID CHAR(36), IN l_GROUPGUID CHAR(36))
BEGIN
  SELECT l.metaDataSourceLocationID, s.metaDataStorageID, l.name, l.extension, l.location, l.dateCreated, l.dateModified, s.size, s.documentTypeID
    FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
    LEFT JOIN ppaMetaDataFullText t ON t.metaDataStorageID = s.metaDataStorageID
    WHERE (l.name LIKE CONCAT('%', l_SearchCriteria, '%') OR t.dataFullText LIKE CONCAT('%', l_SearchCriteria, '%'))
      AND AlbeNix_Archiver_Search_Permission(l.metaDataSourceLocationID, l_USERGUID, l_GROUPGUID)
    ORDER BY l.dateCreated DESC;
END
