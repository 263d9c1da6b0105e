CREATE PROCEDURE `PPA_Search_Advanced_Criteria_EML_AttachmentSize_AM` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT DISTINCT a.metaDataSourceLocationID FROM AlbeNix_Archiver_Data_EML_attachmentSize a WHERE a.size <= l_VALUE * 1024;
END
