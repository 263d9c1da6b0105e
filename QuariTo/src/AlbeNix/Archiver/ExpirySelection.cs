/*
 * Holds expiry rules, each a count plus a time unit that converts to a TimeSpan, and groups them
 * into per-store settings objects. ExpirySelection is the building block: ArchiverExpirySelection
 * and FileSystemExpirySelection each hold one as DeleteItem, InformationStoreExpirySelection holds
 * two (RemoveContent and DeleteItem), and AVExpirySelection holds none. Each class round-trips
 * itself through BinaryFormatter. Serialize writes the whole object graph, nested ExpirySelection
 * included, to a byte array. The static Deserialize reads it back through
 * Utils.RestrictedSerializationBinder and casts the result to its own type.
 */
using System;

namespace QuariTo.AlbeNix.Archiver
{
    /// <summary>
    /// BinaryFormatter needs the Serializable attribute and writes the private fields, not the
    /// properties, so renaming or retyping a field changes the stored byte format.
    /// </summary>
    [Serializable]
    public class ExpirySelection : QuariTo.AlbeNix.Archiver.Classes.ASerializableClass
    {
        #region Private Members

        /// <summary>
        /// Count of units; nothing checks its range, so zero gives a zero span and a negative value
        /// gives a negative span.
        /// </summary>
        private int _expiryValue;
        /// <summary>
        /// Selects which branch of Expiry applies and so which TimeSpan slot receives the count.
        /// </summary>
        private TimeOperatorEnum _expiryOperator;
        /// <summary>
        /// Only stored and exposed here; Expiry does not depend on it.
        /// </summary>
        private bool _confirm;

        #endregion

        #region Public Properties

        #region Constructors
        /// <summary>
        /// Defaults to one year with Confirm set.
        /// </summary>
        public ExpirySelection()
        {
            _expiryValue = 1;
            _expiryOperator = TimeOperatorEnum.Years;
            _confirm = true;
        }

        /// <summary>
        /// this() runs first, but every field is then overwritten, so none of its defaults survive.
        /// </summary>
        public ExpirySelection(int val, TimeOperatorEnum op, bool Confirm) : this()
        {
            _expiryValue = val;
            _expiryOperator = op;
            _confirm = Confirm;
        }
 
        #endregion

        /// <summary>
        /// Computed on each read with the five-argument constructor (days, hours, minutes, seconds,
        /// milliseconds), putting the count in the slot for the unit: 3 Years gives 1095 days, and
        /// 36 Hours normalises to 1 day 12 hours.
        /// </summary>
        public TimeSpan Expiry
        {
            get
            {
                switch (_expiryOperator)
                {
                    case TimeOperatorEnum.Days:
                        return new TimeSpan(_expiryValue, 0, 0, 0, 0);
                    case TimeOperatorEnum.Years:
                        // A year is a fixed 365 days with no leap days, and the product is an int,
                        // so the count must stay small enough that count times 365 fits in an int.
                        return new TimeSpan(_expiryValue * 365, 0, 0, 0, 0);
                    case TimeOperatorEnum.Hours:
                        return new TimeSpan(0, _expiryValue, 0, 0, 0);
                    case TimeOperatorEnum.Minutes:
                        return new TimeSpan(0, 0, _expiryValue, 0, 0);
                    case TimeOperatorEnum.Seconds:
                        return new TimeSpan(0, 0, 0, _expiryValue, 0);
                    default:
                        // Any enum value not listed above yields TimeSpan.MaxValue rather than an
                        // error.
                        return TimeSpan.MaxValue;
                }
            }
        }

        public int ExpiryValue
        {
            get { return _expiryValue; }
            set { _expiryValue = value; }
        }

        public TimeOperatorEnum ExpiryOperator
        {
            get { return _expiryOperator; }
            set { _expiryOperator = value; }
        }

        public bool Confirm
        {
            get { return _confirm; }
            set { _confirm = value; }
        }

        #endregion

        #region Serialize/Deserialize

        /// <summary>
        /// Writes this object into an in-memory stream, then copies the stream's bytes into an
        /// exactly sized array.
        /// </summary>
        public byte[] Serialize()
        {
            byte[] returnArray = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

            formatter.Serialize(memoryStream, this);

            // After Serialize the position sits at the end, so without rewinding the Read would
            // return nothing and leave the array all zeros.
            memoryStream.Position = 0;

            returnArray = new byte[memoryStream.Length];
            // One Read is enough because a MemoryStream returns every remaining byte up to the
            // requested count.
            memoryStream.Read(returnArray, 0, returnArray.Length);

            memoryStream.Close();

            return returnArray;
        }

        /// <summary>
        /// A null buf makes the MemoryStream constructor throw ArgumentNullException, and bytes
        /// whose root object is another type make the cast throw InvalidCastException.
        /// </summary>
        public static ExpirySelection Deserialize(byte[] buf)
        {
            ExpirySelection returnConfig = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // The binder is assigned before Deserialize, so every type named in the stream is
            // resolved through it.
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buf);
            returnConfig = (ExpirySelection)formatter.Deserialize(memoryStream);

            return returnConfig;
        }

        #endregion
    }

    /// <summary>
    /// Wraps one ExpirySelection; its bytes carry the nested rule as well.
    /// </summary>
    [Serializable]
    public class ArchiverExpirySelection : QuariTo.AlbeNix.Archiver.Classes.ASerializableClass
    {
        #region Private Members

        /// <summary>
        /// Holds the caller's instance as given, so later changes to that object show through
        /// DeleteItem.
        /// </summary>
        private ExpirySelection _deleteItem;

        #endregion

        #region Public Properties

        #region Constructors
        public ArchiverExpirySelection()
        {
            // Defaults to three years with Confirm set.
            _deleteItem = new ExpirySelection(3, TimeOperatorEnum.Years, true);
        }

        public ArchiverExpirySelection(ExpirySelection DeleteItem) : this()
        {
            // This replaces the default from this(); passing null leaves DeleteItem null.
            _deleteItem = DeleteItem;
        }
 
        #endregion

        public ExpirySelection DeleteItem
        {
            get { return _deleteItem; }
            set { _deleteItem = value; }
        }

        #endregion

        #region Serialize/Deserialize

        /// <summary>
        /// Same steps as ExpirySelection.Serialize, with the nested DeleteItem written in the same
        /// graph.
        /// </summary>
        public byte[] Serialize()
        {
            byte[] returnArray = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

            formatter.Serialize(memoryStream, this);

            memoryStream.Position = 0;

            returnArray = new byte[memoryStream.Length];
            memoryStream.Read(returnArray, 0, returnArray.Length);

            memoryStream.Close();

            return returnArray;
        }

        /// <summary>
        /// Casts to ArchiverExpirySelection, so bytes written by a sibling class with the same
        /// shape still fail the cast.
        /// </summary>
        public static ArchiverExpirySelection Deserialize(byte[] buf)
        {
            ArchiverExpirySelection returnConfig = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buf);
            returnConfig = (ArchiverExpirySelection)formatter.Deserialize(memoryStream);

            return returnConfig;
        }

        #endregion
    }

    /// <summary>
    /// Same shape and defaults as ArchiverExpirySelection, but it is a distinct type, so their
    /// serialized bytes cannot stand in for each other.
    /// </summary>
    [Serializable]
    public class FileSystemExpirySelection : QuariTo.AlbeNix.Archiver.Classes.ASerializableClass
    {
        #region Private Members

        private ExpirySelection _deleteItem;

        #endregion

        #region Public Properties

        #region Constructors
        public FileSystemExpirySelection()
        {
            _deleteItem = new ExpirySelection(3, TimeOperatorEnum.Years, true);
        }

        /// <summary>
        /// The default rule built by this() is replaced; a null argument leaves DeleteItem null.
        /// </summary>
        public FileSystemExpirySelection(ExpirySelection DeleteItem)
            : this()
        {
            _deleteItem = DeleteItem;
        }

        #endregion

        public ExpirySelection DeleteItem
        {
            get { return _deleteItem; }
            set { _deleteItem = value; }
        }

        #endregion

        #region Serialize/Deserialize

        public byte[] Serialize()
        {
            byte[] returnArray = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

            formatter.Serialize(memoryStream, this);

            memoryStream.Position = 0;

            returnArray = new byte[memoryStream.Length];
            memoryStream.Read(returnArray, 0, returnArray.Length);

            memoryStream.Close();

            return returnArray;
        }

        /// <summary>
        /// Reads through the same restricted binder and throws InvalidCastException if the root
        /// object is not a FileSystemExpirySelection.
        /// </summary>
        public static FileSystemExpirySelection Deserialize(byte[] buf)
        {
            FileSystemExpirySelection returnConfig = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buf);
            returnConfig = (FileSystemExpirySelection)formatter.Deserialize(memoryStream);

            return returnConfig;
        }

        #endregion
    }

    /// <summary>
    /// Declares no fields of its own, so its bytes carry little beyond the type identity and
    /// anything the base class holds.
    /// </summary>
    [Serializable]
    public class AVExpirySelection : QuariTo.AlbeNix.Archiver.Classes.ASerializableClass
    {
        #region Private Members

        #endregion

        #region Public Properties

        #region Constructors
        public AVExpirySelection()
        {
        }
       
        #endregion

        #endregion

        #region Serialize/Deserialize

        /// <summary>
        /// Same write-then-copy steps as the other Serialize methods.
        /// </summary>
        public byte[] Serialize()
        {
            byte[] returnArray = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

            formatter.Serialize(memoryStream, this);

            memoryStream.Position = 0;

            returnArray = new byte[memoryStream.Length];
            memoryStream.Read(returnArray, 0, returnArray.Length);

            memoryStream.Close();

            return returnArray;
        }

        public static AVExpirySelection Deserialize(byte[] buf)
        {
            AVExpirySelection returnConfig = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buf);
            returnConfig = (AVExpirySelection)formatter.Deserialize(memoryStream);

            return returnConfig;
        }

        #endregion
    }

    /// <summary>
    /// Carries two rules: RemoveContent, defaulting to one year, and DeleteItem, defaulting to
    /// three years.
    /// </summary>
    [Serializable]
    public class InformationStoreExpirySelection : QuariTo.AlbeNix.Archiver.Classes.ASerializableClass
    {
        #region Private Members

        private ExpirySelection _removeContent;
        private ExpirySelection _deleteItem;

        #endregion

        #region Public Properties

        #region Constructors
        public InformationStoreExpirySelection()
        {
            _removeContent = new ExpirySelection(1, TimeOperatorEnum.Years, true);
            _deleteItem = new ExpirySelection(3, TimeOperatorEnum.Years, true);
        }

        /// <summary>
        /// Both defaults from this() are replaced, and either argument may be null.
        /// </summary>
        public InformationStoreExpirySelection(ExpirySelection RemoveContent, ExpirySelection DeleteItem) : this()
        {
            _removeContent = RemoveContent;
            _deleteItem = DeleteItem;
        }
 
        #endregion

        public ExpirySelection RemoveContent
        {
            get { return _removeContent; }
            set { _removeContent = value; }
        }

        public ExpirySelection DeleteItem
        {
            get { return _deleteItem; }
            set { _deleteItem = value; }
        }

        #endregion

        #region Serialize/Deserialize

        /// <summary>
        /// Both nested rules are written within this one graph.
        /// </summary>
        public byte[] Serialize()
        {
            byte[] returnArray = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

            formatter.Serialize(memoryStream, this);

            memoryStream.Position = 0;

            returnArray = new byte[memoryStream.Length];
            memoryStream.Read(returnArray, 0, returnArray.Length);

            memoryStream.Close();

            return returnArray;
        }

        /// <summary>
        /// Throws InvalidCastException if the stream's root object is not an
        /// InformationStoreExpirySelection.
        /// </summary>
        public static InformationStoreExpirySelection Deserialize(byte[] buf)
        {
            InformationStoreExpirySelection returnConfig = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buf);
            returnConfig = (InformationStoreExpirySelection)formatter.Deserialize(memoryStream);

            return returnConfig;
        }

        #endregion
    }
}
