CREATE PROCEDURE `PPA_Search_Advanced_Criteria_Common_Label_DNSW` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT l.metaDataSourceLocationID FROM ppaMetaDataSourceLocation l WHERE NOT EXISTS (SELECT 1 FROM ppaMetaDataLabel b WHERE b.metaDataSourceLocationID = l.metaDataSourceLocationID AND b.label LIKE CONCAT(l_VALUE, '%'));
END
