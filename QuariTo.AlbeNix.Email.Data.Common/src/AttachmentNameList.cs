/*
 * Keeps a list of attachment file names as a string array, filled empty, from one '|'-separated
 * string, or from an array. Add grows it by rebuilding the array. Items turns the non-blank
 * entries into AttachmentName objects, and Format joins those back with '|', using either the bare
 * file name or the path with the file name; ToString returns the path form. ReadXml and WriteXml
 * store the same array as an XmlSerializer string array inside the caller's element.
 */
using System;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// User makes a collection of names of attachments
	/// </summary>
    [Serializable]
    public class AttachmentNameList : IAttachmentNameList
	{
        #region Member Variables
        private string[] _filenames;
        #endregion

        #region Constructors
        public AttachmentNameList() 
        {
            _filenames = new string[] { };
        }
        /// <summary>
        /// Null or empty input gives an empty list; otherwise Split keeps empty pieces, so "a||b"
        /// stores three entries, and Items later drops the blank one.
        /// </summary>
        public AttachmentNameList(string filenames)
        {
            if (String.IsNullOrEmpty(filenames))
            {
                _filenames = new string[] { };                    
                return;
            }

            _filenames = filenames.Split(new Char[] { '|' });
        }


        /// <summary>
        /// Keeps the caller's array reference, so changes the caller makes to that array show up
        /// here until Add replaces it.
        /// </summary>
        public AttachmentNameList(string[] filenames)
        {
            this._filenames = filenames;
        }
        #endregion

        #region Public methods/properties

        public void Add(string filename)
        {
            // Copies into a list, appends and replaces the array, so each call copies every
            // existing name.
            List<string> list = new List<string>(_filenames);
            list.Add(filename);
            _filenames = list.ToArray();
        }

        public IEnumerable<IAttachmentName> Items
        {
            get
            {
                // Built anew on each read, skipping null, empty and whitespace-only entries.
                List<IAttachmentName> list = new List<IAttachmentName>();
                foreach (string i in _filenames)
                    if (!String.IsNullOrEmpty(i) && i.Trim().Length > 0)
                        list.Add(new AttachmentName(i));
                return list;
            }
        }
        
        public string Format(AttachmentListTypeEnum type)
        {
            StringBuilder sb = new StringBuilder();

            foreach (IAttachmentName name in Items)
            {
                if (name != null)
                {
                    // Once something has been written, the separator goes before every later name,
                    // even when that name then adds nothing: "a", a name with an empty Filename,
                    // then "c" give "a||c".
                    if (sb.Length > 0)
                        sb.Append("|");

                    // A type other than the two handled appends no text, so sb stays empty, no
                    // separator is ever added and the result is "".
                    switch (type)
                    {
                        case AttachmentListTypeEnum.FilenameOnly:
                            if (!String.IsNullOrEmpty(name.Filename))
                                sb.Append(name.Filename);
                            break;
                        case AttachmentListTypeEnum.PathAndFilename:
                            if (!String.IsNullOrEmpty(name.PathFilename))
                                sb.Append(name.PathFilename);
                            break;
                    }
                }
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return Format(AttachmentListTypeEnum.PathAndFilename);
        }
        #endregion

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // ArrayOfString is the root name XmlSerializer gives a string array, which is what
            // WriteXml writes, so the reader is first moved onto it.
            reader.ReadToDescendant("ArrayOfString");
            _filenames = (string[])(new XmlSerializer(typeof(string[]))).Deserialize(reader);
            // Consumes the end tag of the element that wrapped the array, leaving the reader after
            // this object's XML.
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            (new XmlSerializer(typeof(string[]))).Serialize(writer, _filenames);
        }

        #endregion

    }
}
