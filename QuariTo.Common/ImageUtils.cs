using System;

namespace QuariTo.Common
{
    public enum ImageFormatEnum
    {
        Unknown,
        BMP,
        GIF,
        JPG,
        PNG,
        TIF
    }

    /// <summary>
    /// Tells an image's format from its leading bytes (the file signature).
    /// </summary>
    public static class ImageUtils
    {
        public static ImageFormatEnum GetImageFormat(byte[] data)
        {
            if (data == null || data.Length < 4) return ImageFormatEnum.Unknown;
            if (data[0] == 'B' && data[1] == 'M') return ImageFormatEnum.BMP;
            if (data[0] == 'G' && data[1] == 'I' && data[2] == 'F') return ImageFormatEnum.GIF;
            if (data[0] == 0xFF && data[1] == 0xD8) return ImageFormatEnum.JPG;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') return ImageFormatEnum.PNG;
            if ((data[0] == 'I' && data[1] == 'I' && data[2] == 42 && data[3] == 0) || (data[0] == 'M' && data[1] == 'M' && data[2] == 0 && data[3] == 42))
                return ImageFormatEnum.TIF;
            return ImageFormatEnum.Unknown;
        }

        public static string GetImageMIMEType(ImageFormatEnum format)
        {
            switch (format)
            {
                case ImageFormatEnum.BMP: return "image/bmp";
                case ImageFormatEnum.GIF: return "image/gif";
                case ImageFormatEnum.JPG: return "image/jpeg";
                case ImageFormatEnum.PNG: return "image/png";
                case ImageFormatEnum.TIF: return "image/tiff";
                default: return "application/octet-stream";
            }
        }
    }
}
