CREATE PROCEDURE `PPA_Search_Advanced_Criteria_Common_Label_C` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT DISTINCT b.metaDataSourceLocationID FROM ppaMetaDataLabel b WHERE b.label LIKE CONCAT('%', l_VALUE, '%');
END
