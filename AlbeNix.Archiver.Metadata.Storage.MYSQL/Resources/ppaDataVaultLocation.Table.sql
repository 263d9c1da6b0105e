CREATE TABLE `ppaDataVaultLocation` (
  dataVaultLocationID BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dataVaultID BIGINT NOT NULL,
  archiver VARCHAR(255) NOT NULL,
  FOREIGN KEY (dataVaultID) REFERENCES ppaDataVault (dataVaultID)
) ENGINE=InnoDB
