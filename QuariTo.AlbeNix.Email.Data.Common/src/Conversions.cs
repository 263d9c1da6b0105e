using System;
using System.Web;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Conversion utilities
    /// </summary>
    public static class Conversions
    {
        /// <summary>
        /// Converts a size operator, example: >1mb, to the appropriate SizeOperatorEnum
        /// </summary>
        /// <param name="op">size operator</param>
        /// <returns>SizeOperatorEnum</returns>
        public static SizeOperatorEnum CharToSizeOperator(char op)
        {
            switch (op)
            {
                case '=':
                    return SizeOperatorEnum.Equals;
                case '>':
                    return SizeOperatorEnum.GreaterThan;
                case '<':
                    return SizeOperatorEnum.LessThan;
                // '&' and '!' mark range rules, where the size text carries two bounds.
                case '&':
                    return SizeOperatorEnum.Between;
                case '!':
                    return SizeOperatorEnum.NotBetween;
                default:
                    return SizeOperatorEnum.Unknown;
            }
        }

        /// <summary>
        /// Gets the size in bytes from the size and the SizeUnitEnum
        /// </summary>
        /// <param name="size">Object Size</param>
        /// <param name="unit">Unit of measure for size</param>
        /// <returns>Long size in bytes</returns>
        public static long GetByteSize(long size, SizeUnitEnum unit)
        {
            switch (unit)
            {
                case SizeUnitEnum.Bytes:
                    return size;
                case SizeUnitEnum.KB:
                    // Units are binary: 1 KB is 1024 bytes and 1 MB is 1048576 bytes, so 2 MB
                    // gives 2097152. Very large sizes can overflow long without error.
                    return size * 1024;
                case SizeUnitEnum.MB:
                    return size * 1048576;
                default:
                    return size;
            }
        }

        /// <summary>
        /// Converts a size in the given unit into KBs, MBs or bytes
        /// </summary>
        /// <param name="size">Size</param>
        /// <param name="unit">Unit</param>
        /// <param name="tounit">Size to convert to (KB, MB, or bytes)</param>
        /// <returns>size in tounit</returns>
        public static long ConvertByteSize(this long size, SizeUnitEnum unit, SizeUnitEnum tounit)
        {
            long bytes = GetByteSize(size, unit);

            switch (tounit)
            {
                case SizeUnitEnum.KB:
                    // Results round down but never below 1, so 500 bytes reads as 1 KB and even 0
                    // bytes reports 1.
                    return Math.Max(1, bytes / 1024);
                case SizeUnitEnum.MB:
                    return Math.Max(1, bytes / (1024 * 1024));
                default:
                    return bytes;
            }
        }

        /// <summary>
        /// Gets a string in KB or MB form
        /// </summary>
        /// <param name="size">Size</param>
        /// <param name="unit">Size unit (KB or MB)</param>
        /// <returns>string representation of both size and unit</returns>
        public static string GetByteSizeString(long size, SizeUnitEnum unit)
        {
            long bytes = GetByteSize(size, unit);
            // Exactly 1 MB stays in KB form: 1048576 bytes prints "1024KB", while 3145728 prints
            // "3MB".
            if (bytes > (1024 * 1024))
            {
                long mb = ConvertByteSize(bytes, SizeUnitEnum.Bytes, SizeUnitEnum.MB);
                return mb.ToString() + "MB";
            }
            else
            {
                return ConvertByteSize(bytes, SizeUnitEnum.Bytes, SizeUnitEnum.KB).ToString() + "KB";
            }
        }

        /// <summary>
        /// Converts a file URI to a Windows style file path
        /// </summary>
        /// <param name="uriPath">URI path</param>
        /// <returns>file name derived from the URI string</returns>
        /// <example>
        /// file://127.0.0.1/test/file.txt => 127.0.0.1\test\file.txt
        /// </example>
        public static string UriToFilePath(string uriPath)
        {
            // Lowercased first, so the result loses the original casing and the prefix test is
            // case-insensitive.
            string fileName = uriPath.ToLower();

            if (fileName.StartsWith("file://"))
            {
                fileName = fileName.Substring(7);
            }

            // Decoding runs after the prefix is removed; UrlDecode also turns '+' into a space.
            fileName = HttpUtility.UrlDecode(fileName);

            fileName = fileName.Replace("/", "\\");
                
            // Strips double quotes, single quotes and backslashes from both ends, which also
            // removes any leading "\\" of a UNC path.
            fileName = fileName.Trim((@"""\'").ToCharArray());

            return fileName;
        }
    }
}
