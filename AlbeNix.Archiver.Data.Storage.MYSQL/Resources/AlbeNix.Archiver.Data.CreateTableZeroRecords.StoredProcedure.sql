CREATE PROCEDURE `AlbeNix_Archiver_Data_CreateTableZeroRecords` (OUT l_ERRORCODE INT)
BEGIN
  INSERT IGNORE INTO ppaCompressionMethod (compressionMethodID, description) VALUES
    ('UNKNOWN', 'Unknown'), ('NONE', 'None'), ('GZIP', 'GZip'), ('ZIP', 'Zip'), ('GZIPCSHARP', 'SharpZipLib GZip'), ('OTHER', 'Other');
  INSERT IGNORE INTO ppaEncryptionMethod (encryptionMethodID, description) VALUES ('UNKNOWN', 'Unknown'), ('NONE', 'None');
  SET l_ERRORCODE = 0;
END
