CREATE PROCEDURE `PPA_Search_Advanced_Criteria_Common_Owner_C` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT l.metaDataSourceLocationID FROM ppaMetaDataSourceLocation l WHERE l.userGuid LIKE CONCAT('%', l_VALUE, '%');
END
