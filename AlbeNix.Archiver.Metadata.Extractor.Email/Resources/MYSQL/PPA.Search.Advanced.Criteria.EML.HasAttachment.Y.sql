CREATE PROCEDURE `PPA_Search_Advanced_Criteria_EML_HasAttachment_Y` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT l.metaDataSourceLocationID FROM ppaMetaDataSourceLocation l JOIN ppaEmailMessage e ON e.metaDataStorageID = l.metaDataStorageID WHERE e.hasAttachments = 1;
END
