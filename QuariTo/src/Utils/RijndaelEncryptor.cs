using System.IO;
using System.Text;
using System.Security.Cryptography;
using QuariTo.AlbeNix.Archiver;

namespace QuariTo.Utils
{

    /// <summary>
    /// Every method derives key and IV from the password in the same way. Data encrypted here can
    /// only be read back if the salt formula, the encoding and the key-before-IV order all stay
    /// unchanged.
    /// </summary>
    public static class RijndaelEncryptor
    {
        public static string EncryptString(string InputText, string Password)
        {
            MemoryStream memStreamObj = null;
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            CryptoStream cryptoStreamObj = null;

            string retVal = null;

            try
            {
                memStreamObj = new MemoryStream();

                // Text is encoded as UTF-16, so DecryptString must decode with Encoding.Unicode.
                byte[] PlainText = System.Text.Encoding.Unicode.GetBytes(InputText);
                // The salt is the ASCII digits of 10000000 plus the password length, so a
                // 12-character password gives "10000012". All four methods must use the same
                // formula.
                byte[] Salt = Encoding.ASCII.GetBytes((10000000 + Password.Length).ToString());

                // The default iteration count is used. The first 32 bytes drawn become the key and
                // the next 16 the IV, so swapping the two calls changes both.
                Rfc2898DeriveBytes SecretKey = new Rfc2898DeriveBytes(Password, Salt);

                // Create a encryptor from the existing SecretKey bytes.
                // We use 32 bytes for the secret key
                // (the default Rijndael key length is 256 bit = 32 bytes) and
                // then 16 bytes for the Initialization Vector (IV)
                // (the default Rijndael IV length is 128 bit = 16 bytes)
                ICryptoTransform encryptor =
                    RijndaelCipher.CreateEncryptor(SecretKey.GetBytes(32),
                                                   SecretKey.GetBytes(16));


                // Create a CryptoStream, pass it the MemoryStream and the 
                // Encryptor that we just created along with a mode (to signify we are encrypting)

                cryptoStreamObj = new CryptoStream(memStreamObj,encryptor,CryptoStreamMode.Write);

                // Write the plain text byte array to the CryptoStream

                //plainText --> cryptoStream(RijndaelManaged encryption) --> memStream
                cryptoStreamObj.Write(PlainText, 0, PlainText.Length);
                
                //Finish encrypting
                cryptoStreamObj.FlushFinalBlock();
                
                // Get the Encrypted Byte Array from Memory Stream for Output
                byte[] cipherTextBytes = memStreamObj.ToArray();

                // Convert the byte array to a base64 string
                retVal = System.Convert.ToBase64String(cipherTextBytes);
            }
            catch (System.Exception ex)
            {
                
               // Errors are reported and not rethrown. The caller receives null instead.
               ErrorReporting.Report(ErrorCodeEnum.UnknownError, ex);
            
            }
            finally
            {
                //close the streams
                if (memStreamObj != null) memStreamObj.Close();
                if (cryptoStreamObj != null) cryptoStreamObj.Close();
            }
            return retVal;
        }

        /// <summary>
        /// A null input or password throws inside the try, is reported, and returns null.
        /// </summary>
        public static byte[] EncryptBytes(byte[] inputData, string password)
        {
            MemoryStream memStreamObj = null;
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            CryptoStream cryptoStreamObj = null;
            byte[] retVal = null;

            try
            {
                memStreamObj = new MemoryStream();

                byte[] Salt = Encoding.ASCII.GetBytes((10000000 + password.Length).ToString());

                Rfc2898DeriveBytes SecretKey = new Rfc2898DeriveBytes(password, Salt);

                // Create a encryptor from the existing SecretKey bytes.
                // We use 32 bytes for the secret key
                // (the default Rijndael key length is 256 bit = 32 bytes) and
                // then 16 bytes for the Initialization Vector (IV)
                // (the default Rijndael IV length is 128 bit = 16 bytes)
                ICryptoTransform encryptor =
                    RijndaelCipher.CreateEncryptor(SecretKey.GetBytes(32),
                                                   SecretKey.GetBytes(16));

                // Create a CryptoStream, pass it the MemoryStream and the 
                // Encryptor that we just created along with a mode (to signify we are encrypting)

                cryptoStreamObj = new CryptoStream(memStreamObj, encryptor, CryptoStreamMode.Write);

                // Write the plain byte array to the CryptoStream

                //plainText --> cryptoStream(RijndaelManaged encryption) --> memStream
                cryptoStreamObj.Write(inputData, 0, inputData.Length);

                //Finish encrypting
                cryptoStreamObj.FlushFinalBlock();

                // Get the Encrypted Byte Array from Memory Stream for Output
                retVal = memStreamObj.ToArray();
            }
            catch (System.Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.UnknownError, ex);
            }
            finally
            {
                //close the streams
                if (memStreamObj != null) memStreamObj.Close();
                if (cryptoStreamObj != null) cryptoStreamObj.Close();
            }
            return retVal;
        }

        /// <summary>
        /// Expects Base64 produced by EncryptString with the same password. Non-Base64 text throws
        /// FormatException, and a wrong password usually fails the padding check; both return null.
        /// </summary>
        public static string DecryptString(string InputText, string Password)
        {
            MemoryStream memStreamObj = null;
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            CryptoStream cryptoStreamObj = null;

            //cipher text b64 --> cipher text bytes --> [crypto stream] --> plain text bytes --> conv to string --> return output

            string retVal = null;

            try
            {
                //First we need to turn the input string into a byte array. 
                //We presume that Base64 encoding was used
                byte[] CipherText = System.Convert.FromBase64String(InputText);

                //Then, we need to turn the password into Key and IV 
                byte[] Salt = Encoding.ASCII.GetBytes((10000000 + Password.Length).ToString());


                Rfc2898DeriveBytes SecretKey = new Rfc2898DeriveBytes(Password, Salt);

                // Create a decryptor from the existing SecretKey bytes.

                ICryptoTransform decryptor =
                    RijndaelCipher.CreateDecryptor(SecretKey.GetBytes(32),
                                                   SecretKey.GetBytes(16));


                //This is where the data we want to decrypt goes
                memStreamObj = new System.IO.MemoryStream(CipherText);

                // Create a CryptoStream, taking as params, the Memory Stream with cipher text, 
                // and an ICryptoTransform object which we have
                // initialized above to a Decryptor obejct and a CryptoStreamMode enumeration member Read.
                cryptoStreamObj =
                   new CryptoStream(memStreamObj,
                                    decryptor,
                                    CryptoStreamMode.Read);

                // Since at this stage, we don not know the size of decrypted data
                // (a must to have for creating byte array), we allocate byte array of cipher text 
                // data obtained from memory stream.
                // For sure, decrypted data would never be grater than cipher text data length. 

                byte[] PlainText = new byte[CipherText.Length];

                // Start decrypting.

                //cyper text --> [crypto stream] --> plaintext
                //The decryption process writes "plaintext" to RAM and returns the totalCount of the bytes
                int totalCount = cryptoStreamObj.Read(PlainText, 0, PlainText.Length);

                // Convert the plain text decrypted bytes to string
                retVal = System.Text.Encoding.Unicode.GetString(PlainText, 0, totalCount);
            }
            catch (System.Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.UnknownError, ex);
            }
            finally
            {
                //close the streams
                if (memStreamObj != null) memStreamObj.Close();
                if (cryptoStreamObj != null) cryptoStreamObj.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Returns null on any failure, including a wrong password or truncated data.
        /// </summary>
        public static byte[] DecryptBytes(byte[] encryptedData, string password)
        {

            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            MemoryStream memStreamObj = null;
            CryptoStream cryptoStreamObj = null;

            byte[] intermediateBytes;
            byte[] decryptedBytes = null;

            try
            {
                byte[] Salt = Encoding.ASCII.GetBytes((10000000 + password.Length).ToString());
                Rfc2898DeriveBytes SecretKey = new Rfc2898DeriveBytes(password, Salt);

                // Create a decryptor from the existing SecretKey bytes.

                ICryptoTransform decryptor =
                    RijndaelCipher.CreateDecryptor(SecretKey.GetBytes(32),
                                                   SecretKey.GetBytes(16));


                //This is where the data we want to decrypt goes
                memStreamObj = new MemoryStream(encryptedData);

                // Create a CryptoStream, taking as params, the Memory Stream with cipher text, 
                // and an ICryptoTransform object which we have
                // initialized above to a Decryptor obejct and a CryptoStreamMode enumeration member Read.
                cryptoStreamObj =
                   new CryptoStream(memStreamObj,
                                    decryptor,
                                    CryptoStreamMode.Read);

                // Since at this stage, we don not know the size of decrypted data
                // (a must to have for creating byte array), we allocate byte array of cipher text 
                // data obtained from memory stream.
                // For sure, decrypted data would never be grater than cipher text data length. 

                intermediateBytes = new byte[encryptedData.Length];

                // Start decrypting.
                //cyper text --> [crypto stream] --> plaintext
                //The decryption process writes "plaintext" to RAM and returns the totalCount of the bytes
                int totalCount = cryptoStreamObj.Read(intermediateBytes, 0, intermediateBytes.Length);

                // Copy the decrypted bytes to an array of the exact size
                decryptedBytes = new byte[totalCount];
                // Copies only the bytes actually read, so the result carries none of the unused
                // tail of the oversized buffer.
                for (int i = 0; i < totalCount; i++)
                {
                    decryptedBytes[i] = intermediateBytes[i];
                }


            }
            catch (System.Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.UnknownError, ex);
            }
            finally
            {
                //close the streams
                if (memStreamObj != null) memStreamObj.Close();
                if (cryptoStreamObj != null) cryptoStreamObj.Close();
            }
            return decryptedBytes;
        }

        /// <summary>
        /// Overwrites any existing destination file. Failures are only reported, and the
        /// destination can be left empty or partly written.
        /// </summary>
        public static void EncryptFile(string FileLocation,string FileDestination,string Password)
        {
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            FileStream fsrIn = null;
            FileStream fswOut = null;
            CryptoStream cryptoStreamObj = null;

                try{
                    // Open FileStream for read ; open FileStream for write

                    //Open a stream to the original input (non-encrpyted) text file
                    fsrIn = new FileStream(FileLocation, FileMode.Open, FileAccess.Read);
                    
                    //Open a stream to the output file (wherever we are writing it to)
                    fswOut = new FileStream(FileDestination, FileMode.Create, FileAccess.Write);

                    byte[] Salt = Encoding.ASCII.GetBytes((10000000 + Password.Length).ToString());


                    Rfc2898DeriveBytes SecretKey = new Rfc2898DeriveBytes(Password, Salt);

                    // Create a encryptor from the existing SecretKey bytes.
                    ICryptoTransform encryptor =
                        RijndaelCipher.CreateEncryptor(SecretKey.GetBytes(32),
                                                       SecretKey.GetBytes(16));

                    // Create a CryptoStream, pass it the filestream and the 
                    // Encryptor that we just created along with a mode (to signify we are encrypting)

                    //cryptoStreamObj is just like a filestream, it will write to fswOut
                    cryptoStreamObj = new CryptoStream(fswOut,encryptor,CryptoStreamMode.Write);


                    // Write plain data to the CryptoStream

                    //Read 1 byte at a time and write it to our CryptoStream
                    int data;
                    // ReadByte returns -1 only at end of file. Any other value is 0 to 255 and
                    // fits in a byte.
                    while ((data = fsrIn.ReadByte()) != -1)
                        cryptoStreamObj.WriteByte((byte)data);

                }
                catch (System.Exception ex)
                {
                    ErrorReporting.Report(ErrorCodeEnum.UnknownError, ex);

                }
                finally
                {
                    // close the streams
                    if (cryptoStreamObj != null) cryptoStreamObj.Close();
                    if (fsrIn != null) fsrIn.Close();
                    if (fswOut != null) fswOut.Close();
                }
        }
    }
}
