CREATE PROCEDURE `AlbeNix_Archiver_Information_DatabaseSize` ()
BEGIN
  -- The table statistics lag behind new chunks, so the stored chunks count at least.
  SELECT GREATEST((SELECT IFNULL(SUM(data_length + index_length), 0) FROM information_schema.tables WHERE table_schema = DATABASE()),
    (SELECT IFNULL(SUM(LENGTH(data)), 0) FROM ppaDataStorageChunk)) AS size;
END
