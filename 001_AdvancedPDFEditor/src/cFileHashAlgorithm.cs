/*
 * Computes MD5 and SHA-1 digests of files, byte ranges, streams, strings and byte arrays, and
 * returns most of them as lowercase hex strings. The stream and range methods all use one shared
 * HashAlgorithm held in the hashAlgorithm field. That field is set by the constructor or replaced
 * by GetMd5Hash, GetMd5HashFromString, GetMd5HashFromText and GetSha1FromString. These methods
 * read one block ahead, so the last nonempty block can go to TransformFinalBlock.
 * TransformFileBlock feeds ranges without finalizing, so a later finalizing call on the same
 * instance completes the digest. getMd5Hash and getSha128 use their own providers and leave the
 * field alone; the hashing methods log exceptions through cGlobalSettings.cLogger_0 and return a
 * fallback value instead of throwing.
 */
namespace AdvancedPDFEditor
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Generic class to compute file hash
    /// </summary>
    public class cFileHashAlgorithm : IDisposable
    {
        #region <--- Variables --->

        /// <summary>
        /// Variable for Hash Algorithm
        /// </summary>
        protected Object hashAlgorithm = null;

        /// <summary>
        ///  Buffer Size
        /// </summary>
        protected Int32 bufferSize = 4096;  // bytes

        #endregion <--- Variables --->

        #region <--- Constructors --->

        /// <summary>
        /// Initializes a new instance of <see cref="cFileHashAlgorithm"/> class.
        /// </summary>
        /// <param name="hashAlgorithm"><see cref="HashAlgorithm"/> value</param>
        public cFileHashAlgorithm(HashAlgorithm hashAlgorithm)
        {
            // The algorithm is kept as Object and cast back to HashAlgorithm at each use. Any
            // HashAlgorithm subclass works, and its running state carries over between calls on
            // this instance.
            this.hashAlgorithm = hashAlgorithm;
        }

        /// <summary>
        /// Leaves hashAlgorithm null, so ComputeHash and TransformFileBlock work only after
        /// GetMd5Hash or one of the string methods has assigned an algorithm. Called earlier, the
        /// null cast fails inside their try blocks and they return their failure value.
        /// </summary>
        public cFileHashAlgorithm()
        {
        }

        #endregion <--- Constructors --->

        #region <--- Methods --->

        /// <summary>
        /// Compute Hash
        /// </summary>
        /// <param name="stream"><see cref="Stream"/> Stream object</param>
        /// <returns>computed Hash</returns>
        public String ComputeHash(Stream stream)
        {
            // Stays empty if anything in the try block throws. An empty stream never reaches
            // TransformFinalBlock, so with a fresh algorithm no digest exists and the method ends
            // in the catch with this empty string.
            string fileHash = string.Empty;

            try
            {
                Byte[] buffer = null;
                Int32 bytesRead;
                Int32 bytesToRead = this.bufferSize;
                Int64 totalBytesRead = 0L;

                Int64 fileLength = stream.Length;

                //---- read first block of file ----
                buffer = new Byte[bytesToRead];

                // The first block is read before the loop so the loop always holds one pending
                // buffer. Only after the next read can it tell whether that buffer was the last
                // one.
                bytesRead = stream.Read(buffer, 0, buffer.Length);
                totalBytesRead = (totalBytesRead + bytesRead);

                // For a 10000-byte stream the reads return 4096, 4096, 1808 and 0. The first two
                // buffers go to TransformBlock, and the 1808-byte one goes to TransformFinalBlock
                // because the read after it returns 0.
                while (bytesRead > 0)
                {
                    // Read may return fewer bytes than the buffer holds, so only the bytes
                    // actually read are hashed, never buffer.Length.
                    Int32 bytesWritten = bytesRead;

                    // Keeps the pending buffer, because buffer is about to be replaced by a fresh
                    // array for the look-ahead read.
                    var bufferWrite = buffer;

                    // <-- Read next block of file --
                    buffer = new Byte[bytesToRead];
                    bytesRead = stream.Read(buffer, 0, buffer.Length);

                    totalBytesRead = totalBytesRead + bytesRead;
                    // -->

                    if ((bytesRead == 0))
                        ((HashAlgorithm)hashAlgorithm).TransformFinalBlock(bufferWrite, 0, bytesWritten);
                    else
                        ((HashAlgorithm)hashAlgorithm).TransformBlock(bufferWrite, 0, bytesWritten, bufferWrite, 0);
                }

                //---- release resources ----
                Byte[] hash = ((HashAlgorithm)hashAlgorithm).Hash;
                // BitConverter gives dash-separated uppercase pairs. Removing the dashes and
                // lowercasing yields 32 hex characters for MD5 or 40 for SHA-1.
                fileHash = BitConverter.ToString(hash);
                fileHash = fileHash.Replace("-", string.Empty);

                if(!String.IsNullOrEmpty(fileHash))
                    fileHash = fileHash.ToLower();
            }
            catch (Exception exc)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|ComputeHash|Exception {0}", exc.Message), false);
            }

            return fileHash;
        }

        /// <summary>
        /// Compute Hash
        /// </summary>
        /// <param name="stream"><see cref="Stream"/> Stream object</param>
        /// <param name="offset">Position to start reading from</param>
        /// <param name="length">Number of bytes to hash</param>
        /// <returns>computed Hash</returns>
        public byte[] ComputeHash(Stream stream, Int64 offset, Int64 length)
        {
            // Null is returned when anything throws. For example, a negative length makes the
            // first array size negative.
            Byte[] hash = null;

            try
            {
                Byte[] buffer = null;
                Int32 bytesRead;
                Int32 bytesToRead = this.bufferSize;
                Int64 totalBytesRead = 0L;

                Int64 remainingLength = length;
           
                // A range shorter than one buffer is read with a buffer of exactly that size, so
                // no bytes past the range are read. A length of 0 gives a zero-size buffer: the
                // loop feeds an empty final block and the result is the digest of no data.
                if (length < this.bufferSize)
                    bytesToRead = (Int32)remainingLength;

                //---- read first block of file ----
                buffer = new Byte[bytesToRead];

                // Only a positive offset seeks. With 0 or less, reading starts wherever the stream
                // currently is, which is not necessarily its beginning.
                if (offset > 0)
                    stream.Seek(offset, SeekOrigin.Begin);

                bytesRead = stream.Read(buffer, 0, buffer.Length);
                totalBytesRead = (totalBytesRead + bytesRead);

                // For offset 100 and length 10000, the reads take 4096, 4096 and 1808 bytes from
                // position 100. On the third pass remainingLength is 0 and a zero-size read
                // follows, so the 1808-byte block goes to TransformFinalBlock before the loop
                // breaks.
                while (true)
                {
                    Int32 bytesWritten = bytesRead;

                    var bufferWrite = buffer;

                    // This is computed from everything read so far, including the pending buffer,
                    // so it reaches 0 exactly when the pending buffer ends the range.
                    remainingLength = length - totalBytesRead;

                    bytesToRead = this.bufferSize;

                    // Caps the look-ahead read at the bytes left in the range, so the read never
                    // crosses the range end.
                    if (remainingLength < this.bufferSize)
                        bytesToRead = (Int32)remainingLength;

                    // <-- Read next block of file --
                    buffer = new Byte[bytesToRead];
                    bytesRead = stream.Read(buffer, 0, buffer.Length);

                    totalBytesRead = totalBytesRead + bytesRead;
                    // -->

                    if ((remainingLength == 0 || bytesRead == 0))
                        ((HashAlgorithm)hashAlgorithm).TransformFinalBlock(bufferWrite, 0, bytesWritten);
                    else
                        ((HashAlgorithm)hashAlgorithm).TransformBlock(bufferWrite, 0, bytesWritten, bufferWrite, 0);

                    // Either exit means the pending buffer was the last one and has just been
                    // finalized. A stream that ends early inside the range is finalized with
                    // whatever was read.
                    if (remainingLength <= 0)
                        break;

                    if (bytesRead == 0)
                        break;
                }

                //---- release resources ----
                hash = ((HashAlgorithm)hashAlgorithm).Hash;
            }
            catch (Exception exc)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|ComputeHash|Exception {0}", exc.Message), false);
            }

            return hash;
        }

        /// <summary>
        /// Feed a block of a file to the hash without finalizing it
        /// </summary>
        /// <param name="filePath">Path of the file</param>
        /// <param name="offset">Position to start reading from</param>
        /// <param name="length">Number of bytes to hash</param>
        /// <returns>true on success</returns>
        public Boolean TransformFileBlock(String filePath, Int64 offset, Int64 length)
        {
            try
            {
                // FileShare.ReadWrite lets the file be opened while other handles hold it open for
                // reading or writing.
                using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    Byte[] buffer = null;
                    Int32 bytesRead;
                    Int32 bytesToRead = this.bufferSize;
                    Int64 totalBytesRead = 0L;

                    Int64 remainingLength = length;

                    if (length < this.bufferSize)
                        bytesToRead = (Int32)remainingLength;

                    //---- read first block of file ----
                    buffer = new Byte[bytesToRead];

                    if (offset > 0)
                        stream.Seek(offset, SeekOrigin.Begin);

                    bytesRead = stream.Read(buffer, 0, buffer.Length);
                    totalBytesRead = (totalBytesRead + bytesRead);

                    // Unlike the ComputeHash overloads, this loop sends every block, the last
                    // included, to TransformBlock, so the digest stays open. Further ranges can be
                    // added by more calls, and a later finalizing ComputeHash on this instance
                    // includes them all. GetMd5Hash or the string methods would replace the
                    // algorithm and drop them.
                    while (true)
                    {
                        Int32 bytesWritten = bytesRead;

                        var bufferWrite = buffer;

                        remainingLength = length - totalBytesRead;

                        bytesToRead = this.bufferSize;

                        if (remainingLength < this.bufferSize)
                            bytesToRead = (Int32)remainingLength;

                        // <-- Read next block of file --
                        buffer = new Byte[bytesToRead];
                        bytesRead = stream.Read(buffer, 0, buffer.Length);

                        totalBytesRead = totalBytesRead + bytesRead;
                        // -->

                        ((HashAlgorithm)hashAlgorithm).TransformBlock(bufferWrite, 0, bytesWritten, bufferWrite, 0);

                        // Stops at the range end or at end of file. A range that runs past the end
                        // of the file is hashed only up to that end and still returns true.
                        if (remainingLength <= 0)
                            break;

                        if (bytesRead == 0)
                            break;
                    }

                    stream.Close();
                    stream.Dispose();

                }
            }
            catch (Exception exc)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|ComputeHash|Exception {0}", exc.Message), false);
                // False means the file could not be opened or read, or the algorithm was missing.
                // Bytes already fed before the failure stay in the running hash.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compute Hash
        /// </summary>
        /// <param name="filePath">Path of the file</param>
        /// <param name="offset">Position to start reading from</param>
        /// <param name="length">Number of bytes to hash</param>
        /// <returns>computed Hash</returns>
        public string ComputeHash(String filePath, Int64 offset, Int64 length)
        {
            Byte[] hash = null;
            // Empty on any failure, such as a missing file or a null algorithm.
            string fileHash = string.Empty;

            try
            {
                // Walks the range the same way as the stream overload, but on a file opened here,
                // so an offset of 0 means the start of the file.
                using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    Byte[] buffer = null;
                    Int32 bytesRead;
                    Int32 bytesToRead = this.bufferSize;
                    Int64 totalBytesRead = 0L;

                    Int64 remainingLength = length;

                    if (length < this.bufferSize)
                        bytesToRead = (Int32)remainingLength;

                    //---- read first block of file ----
                    buffer = new Byte[bytesToRead];

                    if (offset > 0)
                        stream.Seek(offset, SeekOrigin.Begin);

                    bytesRead = stream.Read(buffer, 0, buffer.Length);
                    totalBytesRead = (totalBytesRead + bytesRead);

                    while (true)
                    {
                        Int32 bytesWritten = bytesRead;

                        var bufferWrite = buffer;

                        remainingLength = length - totalBytesRead;

                        bytesToRead = this.bufferSize;

                        if (remainingLength < this.bufferSize)
                            bytesToRead = (Int32)remainingLength;

                        // <-- Read next block of file --
                        buffer = new Byte[bytesToRead];
                        bytesRead = stream.Read(buffer, 0, buffer.Length);

                        totalBytesRead = totalBytesRead + bytesRead;
                        // -->

                        if ((remainingLength == 0 || bytesRead == 0))
                            ((HashAlgorithm)hashAlgorithm).TransformFinalBlock(bufferWrite, 0, bytesWritten);
                        else
                            ((HashAlgorithm)hashAlgorithm).TransformBlock(bufferWrite, 0, bytesWritten, bufferWrite, 0);

                        if (remainingLength <= 0)
                            break;

                        if (bytesRead == 0)
                            break;
                    }

                    //---- release resources ----
                    hash = ((HashAlgorithm)hashAlgorithm).Hash;

                    stream.Close();
                    stream.Dispose();

                }

                if (hash != null)
                {
                    // Uses the same hex formatting as ComputeHash(Stream), so both overloads give
                    // equal strings for the same bytes.
                    fileHash = BitConverter.ToString(hash);
                    fileHash = fileHash.Replace("-", string.Empty);

                    if (!String.IsNullOrEmpty(fileHash))
                        fileHash = fileHash.ToLower();
                }
            }
            catch (Exception exc)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|ComputeHash|Exception {0}", exc.Message), false);
            }

            return fileHash;
        }
       

        /// <summary>
        /// Get MD5 Hash with File length
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="filelength"></param>
        /// <returns></returns>
        public String getMd5Hash(string FilePath, ref Int64 filelength)
        {
            String fileHash = String.Empty;
            FileStream file = null;
            try
            {
                // A null, empty or nonexistent path returns the empty string and leaves filelength
                // as the caller passed it.
                if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                {
                    file = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // Uses its own MD5 provider rather than hashAlgorithm. It therefore neither
                    // needs nor disturbs the shared algorithm state, including ranges fed by
                    // TransformFileBlock.
                    using (var md5 = new MD5CryptoServiceProvider())
                    {
                        Byte[] lHash = md5.ComputeHash(file);
                        // The length is read after hashing, from the same open stream, so it is
                        // set only when hashing succeeded.
                        filelength = file.Length;
                        file.Close();
                        // Capacity 33 fits the 32 hex characters of an MD5 digest. Each byte
                        // becomes two lowercase hex digits; for example, 0x0A gives "a" from
                        // Convert.ToString and "0a" after PadLeft.
                        var lStringBuilder = new StringBuilder(33);
                        for (int i = 0; i < lHash.Length; i++)
                            lStringBuilder.Append(Convert.ToString(lHash[i], 16).PadLeft(2, '0'));
                        fileHash = lStringBuilder.ToString();
                        lHash = null;
                    }
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|GetMd5Hash|Exception {0}", e.Message), false);
            }
            finally
            {
                // Closes the stream also when hashing throws. Closing a FileStream already closed
                // above has no effect.
                if (file != null)
                {
                    file.Close();
                    file = null;
                }
            }
            return fileHash;
        }

        /// <summary>
        /// Get MD5 Hash
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public String GetMd5Hash(string FilePath)
        {
            String fileHash = String.Empty;
            FileStream file = null;

            try
            {
                // A missing or empty path returns the empty string without touching hashAlgorithm.
                if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
                {
                    file = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // Replaces the shared algorithm with a fresh MD5. This discards any algorithm
                    // given to the constructor and any state left by TransformFileBlock, and later
                    // ComputeHash calls on this instance use this MD5 object.
                    hashAlgorithm = MD5.Create();
                    // An empty file yields the empty string here, since ComputeHash(Stream) never
                    // finalizes without data. getMd5Hash returns the MD5 of no data instead.
                    fileHash = ComputeHash(file);
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|GetMd5Hash|Exception {0}", e.Message), false);
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                    file = null;
                }
            }
            return fileHash;
        }

        /// <summary>
        /// to get the file Signature 
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        internal String getSha128(string filename)
        {
            try
            {
                Byte[] hash;
                // Computes SHA-1 with its own provider, independent of hashAlgorithm. The file is
                // opened with FileShare.ReadWrite like the other file methods.
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (SHA1 sha27 = new SHA1CryptoServiceProvider())
                {
                    hash = sha27.ComputeHash(fs);
                }
                // The 20-byte SHA-1 digest becomes 40 lowercase hex characters, so the builder
                // grows past its initial capacity of 33.
                var lStringBuilder = new StringBuilder(33);
                for (int i = 0; i < hash.Length; i++)
                    lStringBuilder.Append(Convert.ToString(hash[i], 16).PadLeft(2, '0'));
                return lStringBuilder.ToString();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|getSha128|Exception {0}", ex.Message), false);
                return string.Empty;		// Return empty on failure.
            }
        }

        /// <summary>
        /// Get Md5 Hash From String
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public String GetMd5HashFromString(String source)
        {
            String sHash = string.Empty;

            try
            {
                // Null or empty input returns the empty string rather than the digest of no data.
                if (!String.IsNullOrEmpty(source))
                {
                    // Encoding.Unicode is UTF-16 little-endian, so "ab" is hashed as the four
                    // bytes 61 00 62 00. The result differs from an MD5 of the same text in UTF-8.
                    var uniencoding = Encoding.Unicode.GetBytes(source);

                    // Each call creates a new MD5 and stores it in hashAlgorithm, so it also
                    // replaces whatever algorithm or partial state the instance held.
                    hashAlgorithm = MD5.Create();

                    ((HashAlgorithm)hashAlgorithm).TransformFinalBlock(uniencoding, 0, uniencoding.Length);

                    // A single TransformFinalBlock over the whole input finalizes the digest,
                    // which Hash then returns.
                    Byte[] hash = ((HashAlgorithm)hashAlgorithm).Hash;

                    sHash = BitConverter.ToString(hash);
                    sHash = sHash.Replace("-", string.Empty);

                    if (!String.IsNullOrEmpty(sHash))
                        sHash = sHash.ToLower();
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|GetMd5HashFromString|Exception {0}", e.Message), false);
            }

            return sHash;
        }

        /// <summary>
        /// Get Md5 Hash From Text
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public String GetMd5HashFromText(String source)
        {
            String sHash = string.Empty;

            try
            {
                // Takes the same steps as GetMd5HashFromString(String), so both return the same
                // hex for the same text and both replace hashAlgorithm.
                if (!String.IsNullOrEmpty(source))
                {
                    var uniencoding = Encoding.Unicode.GetBytes(source);

                    hashAlgorithm = MD5.Create();

                    ((HashAlgorithm)hashAlgorithm).TransformFinalBlock(uniencoding, 0, uniencoding.Length);

                    Byte[] hash = ((HashAlgorithm)hashAlgorithm).Hash;

                    sHash = BitConverter.ToString(hash);
                    sHash = sHash.Replace("-", string.Empty);

                    if (!String.IsNullOrEmpty(sHash))
                        sHash = sHash.ToLower();
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|GetMd5HashFromString|Exception {0}", e.Message), false);
            }

            return sHash;
        }

        /// <summary>
        /// Get Md5 Hash From Bytes
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public String GetMd5HashFromString(Byte[] data)
        {
            String sHash = string.Empty;

            try
            {
                // A null or zero-length array returns the empty string. Other arrays are hashed as
                // given, with no text encoding, so this matches the string overload only when
                // passed that string's Encoding.Unicode bytes.
                if (data != null && data.Length > 0)
                {
                    hashAlgorithm = MD5.Create();

                    ((HashAlgorithm)hashAlgorithm).TransformFinalBlock(data, 0, data.Length);

                    Byte[] hash = ((HashAlgorithm)hashAlgorithm).Hash;

                    sHash = BitConverter.ToString(hash);
                    sHash = sHash.Replace("-", string.Empty);

                    if (!String.IsNullOrEmpty(sHash))
                        sHash = sHash.ToLower();
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|GetMd5HashFromString|Exception {0}", e.Message), false);
            }

            return sHash;
        }

        /// <summary>
        /// Get SHA1 Hash From String
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public String GetSha1FromString(String source)
        {
            String sHash = string.Empty;

            try
            {
                if (!String.IsNullOrEmpty(source))
                {
                    var uniencoding = Encoding.Unicode.GetBytes(source);

                    // Hashes the UTF-16 bytes with SHA-1, giving 40 hex characters. Like the MD5
                    // string methods, it replaces hashAlgorithm, so later stream or range calls on
                    // this instance use this SHA-1 object.
                    hashAlgorithm = SHA1.Create();

                    ((HashAlgorithm)hashAlgorithm).TransformFinalBlock(uniencoding, 0, uniencoding.Length);

                    Byte[] hash = ((HashAlgorithm)hashAlgorithm).Hash;

                    sHash = BitConverter.ToString(hash);
                    sHash = sHash.Replace("-", string.Empty);

                    if (!String.IsNullOrEmpty(sHash))
                        sHash = sHash.ToLower();
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cFileHashAlgorithm|GetMd5HashFromString|Exception {0}", e.Message), false);
            }

            return sHash;
        }

        /// <summary>
        /// Free resources
        /// </summary>
        public void Dispose()
        {
            // Clear releases the algorithm's resources. After the field is nulled, ComputeHash and
            // TransformFileBlock fail until a Get method assigns a new algorithm, while getMd5Hash
            // and getSha128 keep working.
            if (hashAlgorithm != null)
            {
                ((HashAlgorithm)hashAlgorithm).Clear();
                hashAlgorithm = null;
            }
        }

        #endregion <--- methods --->
    }
}
