CREATE FUNCTION `AlbeNix_Archiver_Search_Permission` (l_METADATASOURCELOCATIONID BIGINT, l_USERGUID CHAR(36), l_GROUPGUID CHAR(36)) RETURNS BIT
  READS SQL DATA
BEGIN
  -- No user (the archiver's own calls) and the group kept as auditGUID see every item; others see
  -- the items they or their group own or manage, and those a permission row opens to them.
  RETURN IFNULL(l_USERGUID, '') IN ('', '00000000-0000-0000-0000-000000000000')
    OR l_GROUPGUID = (SELECT propertyValue FROM dbConfig WHERE propertyName = 'auditGUID')
    OR EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation l WHERE l.metaDataSourceLocationID = l_METADATASOURCELOCATIONID
      AND (l_USERGUID IN (l.userGuid, l.managerGuid) OR l_GROUPGUID IN (l.userGuid, l.managerGuid)))
    OR EXISTS (SELECT 1 FROM ppaMetaDataPermission p WHERE p.metaDataSourceLocationID = l_METADATASOURCELOCATIONID AND p.guid IN (l_USERGUID, l_GROUPGUID));
END
