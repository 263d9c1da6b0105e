CREATE PROCEDURE `PPA_Search_Advanced_Criteria_Common_DateExpired_N` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT l.metaDataSourceLocationID FROM ppaMetaDataSourceLocation l WHERE NOT EXISTS (SELECT 1 FROM ppaMetaDataStorageFlag f WHERE f.metaDataSourceLocationID = l.metaDataSourceLocationID AND f.metaDataFlagID = 'MARK_ARDEL');
END
