CREATE PROCEDURE `PPA_Search_Advanced_Criteria_Common_Owner_DNC` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT l.metaDataSourceLocationID FROM ppaMetaDataSourceLocation l WHERE IFNULL(l.userGuid, '') NOT LIKE CONCAT('%', l_VALUE, '%');
END
