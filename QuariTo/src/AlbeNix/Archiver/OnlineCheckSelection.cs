/*
 * Tracks when a periodic check last ran and computes when the next one falls due. ExpiryValue and
 * ExpiryOperator give the interval, the private Expiry converts it to a TimeSpan, and NewCheck
 * adds that span to LastCheck on every read, so setting LastCheck moves NewCheck with it.
 * Serialize and the static Deserialize round-trip the object through BinaryFormatter, reading back
 * through Utils.RestrictedSerializationBinder.
 */
using System;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable]
    public class OnlineCheckSelection : QuariTo.AlbeNix.Archiver.Classes.ASerializableClass
    {
        #region Private Members

        private int _expiryValue;
        private TimeOperatorEnum _expiryOperator;
        /// <summary>
        /// Base time that NewCheck adds the interval to.
        /// </summary>
        private DateTime _lastCheck;

        #endregion

        #region Public Properties

        public int ExpiryValue
        {
            get { return _expiryValue; }
            set { _expiryValue = value; }
        }

        public TimeOperatorEnum ExpiryOperator
        {
            get { return _expiryOperator; }
            set { _expiryOperator = value;  }
        }

        /// <summary>
        /// Uses the four-argument constructor (days, hours, minutes, seconds), so 2 Hours becomes 2
        /// hours and 90 Minutes normalises to 1 hour 30 minutes.
        /// </summary>
        private TimeSpan Expiry
        {
            get 
            {
                switch (_expiryOperator)
                {
                    case TimeOperatorEnum.Days:
                        return new TimeSpan(_expiryValue, 0, 0, 0);
                    case TimeOperatorEnum.Years:
                        // Years count as a fixed 365 days, computed in int arithmetic.
                        return new TimeSpan(_expiryValue * 365, 0, 0, 0);
                    case TimeOperatorEnum.Hours:
                        return new TimeSpan(0, _expiryValue, 0, 0);
                    case TimeOperatorEnum.Minutes:
                        return new TimeSpan(0, 0, _expiryValue, 0);
                    case TimeOperatorEnum.Seconds:
                        return new TimeSpan(0, 0, 0, _expiryValue);
                    default:
                        // Unlisted enum values fall back to TimeSpan.MaxValue.
                        return TimeSpan.MaxValue;
                }
            }
        }

        public DateTime LastCheck
        {
            get { return _lastCheck; }
            set { _lastCheck = value; }
        }

        /// <summary>
        /// Recomputed on every read: a LastCheck of 10:00 with the default 1 hour gives 11:00, and
        /// a sum beyond DateTime.MaxValue makes Add throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime NewCheck
        {
            get { return _lastCheck.Add(this.Expiry); }
        }
        	
        #endregion

        #region Constructors
        
        public OnlineCheckSelection()
	    {
            // Local time at construction, so a fresh default object is due one hour after it is
            // created.
            _lastCheck = DateTime.Now;
            _expiryValue = 1;
            _expiryOperator = TimeOperatorEnum.Hours;
	    }

        /// <summary>
        /// The DateTime.Now set by this() is replaced by last, along with the other defaults.
        /// </summary>
        public OnlineCheckSelection(int val, TimeOperatorEnum op, DateTime last):this()
        {
            _lastCheck = last;
            _expiryValue = val;
            _expiryOperator = op;
        }
        
        #endregion

        #region Serialize/Deserialize

        /// <summary>
        /// Same rewind-then-copy steps as the other Serialize methods; the stored DateTime travels
        /// with the bytes.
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
        /// A null buf throws from the MemoryStream constructor, and another root type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public static OnlineCheckSelection Deserialize(byte[] buf)
        {
            OnlineCheckSelection returnConfig = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buf);
            returnConfig = (OnlineCheckSelection)formatter.Deserialize(memoryStream);

            return returnConfig;
        }

        #endregion
    }
}
