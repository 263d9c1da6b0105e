CREATE PROCEDURE `AlbeNix_Archiver_MetaData_CreateTableZeroRecords` (OUT l_ERRORCODE INT)
BEGIN
  INSERT IGNORE INTO ppaLanguages (languageID) VALUES ('en');
  INSERT IGNORE INTO ppaMetaDataSourceLocationType (metaDataSourceLocationTypeID, description) VALUES ('FILE', 'File'), ('MAILBOX', 'Mailbox'), ('PUBFOLDER', 'Public folder');
  SET l_ERRORCODE = 0;
END
