/*
 * Builds a fixed 60-byte font record from a Font and a Color, and lists the user profiles found in
 * the local machine registry. SetFontBuffer starts from the caller's buffer when it is exactly 60
 * bytes long, and otherwise from a copy of a built-in template. It then overwrites the style flags
 * at offset 8, a 16-bit size at offset 12, the color at 20 and the face name at 26, leaving the
 * other bytes as they were. ProfileList fills itself once, in its constructor, with one Profile
 * per subkey of the ProfileList key, and afterwards only enumerates that list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Design;
using System.Security.Principal;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;

namespace QuariTo.AlbeNix.Signatures.Profiles
{
    public class FontBufferUtils
    {
        /// <summary>
        /// Template used when no usable buffer is passed; it is copied into a fresh array and never
        /// written to, so each such call starts from the same bytes.
        /// </summary>
        static byte[] constFontBuf = new byte[60] {	0x3C,0x00,0x00,0x00,0x0F,0x00,0x00,0xE8,0x00,0x00,0x00,
										                                    0x40,0xC8,0x00,0x00,0x00,0x16,0x02,0x02,0x00,
										                                    0x00,0x00,0x00,0x00,0x00,0x20,0x54,0x69,0x6D,
										                                    0x65,0x73,0x20,0x4E,0x65,0x77,0x20,0x52,0x6F,
										                                    0x6D,0x61,0x6E,0x00,0x00,0x00,0x00,0x00,0x00,
										                                    0x00,0xF0,0xDB,0x66,0x34,0xDC,0xEA,0x12,0x00,
										                                    0x01,0x00,0x00,0x00};

        /// <summary>
        /// A 60-byte buf is changed in place and is also the returned array; any other buf, null
        /// included, is ignored and a new array is returned.
        /// </summary>
        public static byte[] SetFontBuffer(byte[] buf, System.Drawing.Font font, System.Drawing.Color color)
        {
            // Bold, Italic and Underline map to bits 1, 2 and 4 of byte 8, so bold plus underline
            // gives 0x05 and all three give 0x07; Strikeout has no effect on the value.
            System.Drawing.FontStyle fs = font.Style;
            // Convert.ToInt32 rounds the float size to the nearest integer, with halves going to
            // the even one, so 10.5 becomes 10 and 11.5 becomes 12.
            int size = Convert.ToInt32(font.Size);

            if ((buf == null) || (buf.Length != 60))
            {
                buf = new byte[60];
                constFontBuf.CopyTo(buf, 0);
            }

            //Ambient Effects
            if (((fs & FontStyle.Bold) > 0) &&
                ((fs & FontStyle.Italic) == 0) &&
                ((fs & FontStyle.Underline) == 0))
                buf[8] = 0x01;
            else if (((fs & FontStyle.Bold) == 0) &&
                     ((fs & FontStyle.Italic) > 0) &&
                     ((fs & FontStyle.Underline) == 0))
                buf[8] = 0x02;
            else if ((((fs & FontStyle.Bold)) > 0) &&
                     ((fs & FontStyle.Italic) > 0) &&
                     ((fs & FontStyle.Underline) == 0))
                buf[8] = 0x03;
            else if ((((fs & FontStyle.Bold) == 0)) &&
                     ((fs & FontStyle.Italic) == 0) &&
                     ((fs & FontStyle.Underline) > 0))
                buf[8] = 0x04;
            else if (((fs & FontStyle.Bold) > 0) &&
                     ((fs & FontStyle.Italic) == 0) &&
                     ((fs & FontStyle.Underline) > 0))
                buf[8] = 0x05;
            else if ((((fs & FontStyle.Bold)) == 0) &&
                     ((fs & FontStyle.Italic) > 0) &&
                     ((fs & FontStyle.Underline) > 0))
                buf[8] = 0x06;
            else if (((fs & FontStyle.Bold) > 0) &&
                     ((fs & FontStyle.Italic) > 0) &&
                     ((fs & FontStyle.Underline) > 0))
                buf[8] = 0x07;
            else
                buf[8] = 0x00;

            //Size
            if (size > 76)
            {
                // Sizes above 76 are capped, so the largest stored value is 76 × 20 = 1520.
                size = 76;
            }

            // Each branch writes 20 × size as a little-endian 16-bit value at offsets 12 and 13,
            // with the high byte counting whole 256s; for example, size 14 gives 280, stored as
            // low byte 20 × (14 − 13) + 4 = 24 and high byte 1.
            if (size < 13)
            {
                byte[] size1 = new byte[2];

                // Below 13, 20 × size is at most 240 and fits in the low byte, so the high byte is
                // written as zero.
                size1[0] = (byte)(20 * size);
                Array.Copy(size1, 0, buf, 12, 2);
            }
            else if (size < 26)
            {
                byte[] size2 = new byte[2];

                size2[0] = (byte)(20 * (size - 13) + 4);
                size2[1] = 0x01;
                Array.Copy(size2, 0, buf, 12, 2);
            }
            else if (size < 39)
            {
                byte[] size3 = new byte[2];

                size3[0] = (byte)(20 * (size - 26) + 8);
                size3[1] = 0x02;
                Array.Copy(size3, 0, buf, 12, 2);
            }
            else if (size < 52)
            {
                byte[] size4 = new byte[2];

                size4[0] = (byte)(20 * (size - 39) + 12);
                size4[1] = 0x03;
                Array.Copy(size4, 0, buf, 12, 2);
            }
            else if (size < 64)
            {
                byte[] size5 = new byte[2];

                size5[0] = (byte)(20 * (size - 52) + 16);
                size5[1] = 0x04;
                Array.Copy(size5, 0, buf, 12, 2);
            }
            else if (size < 77)
            {
                byte[] size6 = new byte[2];

                // Here 5 × 256 = 1280 equals 20 × 64, so no correction term is needed; size 76
                // gives a low byte of 240 and a high byte of 5.
                size6[0] = (byte)(20 * (size - 64));
                size6[1] = 0x05;
                Array.Copy(size6, 0, buf, 12, 2);
            }
           
            //Color
            byte[] rgb = new byte[3];       //rgb 1바이트씩 3바이트
            // Bytes 20, 21 and 22 get red, green and blue; alpha is not stored, and bytes 23 to 25
            // keep their earlier values.
            rgb[0] = color.R;
            rgb[1] = color.G;
            rgb[2] = color.B;
            Array.Copy(rgb, 0, buf, 20, 3);

            //Font Name
            Array.Clear(buf, 26, 32);

            // Encoded in the machine's ANSI code page. The face name field holds 32 bytes from
            // offset 26; longer names are cut to 31 bytes, so the name always ends in a zero byte.
            byte[] facename = Encoding.Default.GetBytes(font.Name);
            Array.Copy(facename, 0, buf, 26, Math.Min(facename.Length, 31)); 

            // The name region was cleared first, so a shorter name leaves no trailing bytes from
            // an earlier one; bytes 58 and 59 are never written here.
            return buf;
        }    
    }

    [Serializable]
    public class ProfileList : IEnumerable<Profile>
    {
        /// <summary>
        /// Filled only by Init during construction, so the list reflects the registry at the moment
        /// the object was built.
        /// </summary>
        private List<Profile> _items;

        public ProfileList()
        {
            _items = new List<Profile>();
            // Running Init here means constructing a ProfileList reads the registry, and any
            // exception from that read leaves the constructor.
            Init();
        }

        #region IEnumerable<T> Members

        public IEnumerator<Profile> GetEnumerator()
        {
            // Both enumerators walk the same list, in the order GetSubKeyNames returned the names.
            return _items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Each subkey name under the ProfileList key is treated as one SID, and no per-profile
        /// value is read. If the key is absent, the list stays empty. Both keys are opened for
        /// read access.
        /// </summary>
        private void Init()
        {
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList", false))
            {
                if (root != null)
                {
                    foreach (string sid in root.GetSubKeyNames())
                    {
                        using (RegistryKey item = root.OpenSubKey(sid, false))
                        {
                            // Every subkey name becomes a Profile; no filtering happens here.
                            _items.Add(new Profile(sid));
                        }
                    }
                }
            }
        }
    }
}
