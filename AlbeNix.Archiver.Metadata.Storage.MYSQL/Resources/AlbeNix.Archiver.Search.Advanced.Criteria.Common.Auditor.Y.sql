CREATE PROCEDURE `PPA_Search_Advanced_Criteria_Common_Auditor_Y` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT l.metaDataSourceLocationID FROM ppaMetaDataSourceLocation l WHERE EXISTS (SELECT 1 FROM ppaMetaDataPermission p WHERE p.metaDataSourceLocationID = l.metaDataSourceLocationID AND p.guid = (SELECT propertyValue FROM dbConfig WHERE propertyName = 'auditGUID'));
END
