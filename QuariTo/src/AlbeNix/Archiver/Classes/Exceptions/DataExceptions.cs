using System;

namespace QuariTo.AlbeNix.Archiver.Classes.Exceptions {

    /// <summary>
    /// Raised if something went wrong while saving the data document to the database.
    /// </summary>
    public class MetaDataStorageFailedException : Exception {

        /// <summary>
        /// With no message, Message falls back to the generic text supplied by System.Exception.
        /// These types share no base other than Exception, so callers must catch each one by name
        /// or catch Exception itself.
        /// </summary>
        public MetaDataStorageFailedException() {
        }

        public MetaDataStorageFailedException(string message)
            : base(message) {
        }

        /// <summary>
        /// Pass the original failure here so it stays reachable through InnerException with its own
        /// type and stack trace, letting handlers tell this wrapper from its cause.
        /// </summary>
        public MetaDataStorageFailedException(string message, Exception innerException)
            : base(message, innerException) {
        }
    }

    /// <summary>
    /// Raised if something went wrong while saving the message or attachment data to storage servers.
    /// </summary>
    public class DataStorageFailedException : Exception {

        public DataStorageFailedException() {
        }

        public DataStorageFailedException(string message)
            : base(message) {
        }

        public DataStorageFailedException(string message, Exception innerException)
            : base(message, innerException) {
        }
    }

    /// <summary>
    /// Raised by the MetadataExtractor if something really bad happened.
    /// </summary>
    public class MetadataExtractorFailedException : Exception {

        public MetadataExtractorFailedException() {
        }

        public MetadataExtractorFailedException(string message)
            : base(message) {
        }

        public MetadataExtractorFailedException(string message, Exception innerException)
            : base(message, innerException) {
        }
    }

    /// <summary>
    /// Raised by the Datacheck Service.
    /// </summary>
    public class DataCheckFailedException : Exception {

        public DataCheckFailedException() {
        }

        public DataCheckFailedException(string message)
            : base(message) {
        }

        public DataCheckFailedException(string message, Exception innerException)
            : base(message, innerException) {
        }
    }

    /// <summary>
    /// Raised whenever the license has no remaining messages or the domain does not match.
    /// </summary>
    public class LicenseInvalidException : Exception {

        public LicenseInvalidException() {
        }

        public LicenseInvalidException(string message)
            : base(message) {
        }

        public LicenseInvalidException(string message, Exception innerException)
            : base(message, innerException) {
        }
    }

    /// <summary>
    /// Raised whenever the message was removed from archive, but the Mail Flow Module or the Site is still accessing it.
    /// </summary>
    public class NoArchiverDataException : Exception {

        public NoArchiverDataException() {
        }

        public NoArchiverDataException(string message)
            : base(message) {
        }

        public NoArchiverDataException(string message, Exception innerException)
            : base(message, innerException) {
        }
    }

    /// <summary>
    /// Derives directly from Exception rather than System.TimeoutException, so a catch block for
    /// TimeoutException does not catch it.
    /// </summary>
    public class ThreadTimeOutException : Exception {

        public ThreadTimeOutException() {
        }

        public ThreadTimeOutException(string message)
            : base(message) {
        }

        public ThreadTimeOutException(string message, Exception innerException)
            : base(message, innerException) {
        }
    }
}
