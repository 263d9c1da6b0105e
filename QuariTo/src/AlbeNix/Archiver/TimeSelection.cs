/*
 * Describes an interval as a count plus a time unit, carries a Confirm flag alongside it, and
 * converts the pair to a TimeSpan. Interval is derived on each read from IntervalValue and
 * IntervalOperator. Serialize and the static Deserialize round-trip the object through
 * BinaryFormatter, reading back through Utils.RestrictedSerializationBinder.
 */
using System;

namespace QuariTo.AlbeNix.Archiver
{
    [Serializable]
    public class TimeSelection : QuariTo.AlbeNix.Archiver.Classes.ASerializableClass
    {
        #region Private Members

        private int _intervalValue;
        private TimeOperatorEnum _intervalOperator;
        private bool _confirm;

        #endregion

        #region Public Properties

        #region Constructors
        public TimeSelection()
        {
            // The default count of zero days makes Interval a zero span until a value is set.
            _intervalValue = 0;
            _intervalOperator = TimeOperatorEnum.Days;
            _confirm = true;
        }

        /// <summary>
        /// this() runs first, but all three fields are then overwritten.
        /// </summary>
        public TimeSelection(int val, TimeOperatorEnum op, bool Confirm)
            : this()
        {
            _intervalValue = val;
            _intervalOperator = op;
            _confirm = Confirm;
        }

        #endregion

        /// <summary>
        /// Uses different constructor overloads: the five-argument one (days first) for Days and
        /// Years, and the three-argument one (hours, minutes, seconds) for the rest, so 90 Minutes
        /// gives 1 hour 30 minutes.
        /// </summary>
        public TimeSpan Interval
        {
            get
            {
                switch (_intervalOperator)
                {
                    case TimeOperatorEnum.Days:
                        return new TimeSpan(_intervalValue, 0, 0, 0, 0);
                    case TimeOperatorEnum.Hours:
                        // The three-argument overload starts with hours, so the count lands in the
                        // hours slot here.
                        return new TimeSpan(_intervalValue, 0, 0);
                    case TimeOperatorEnum.Minutes:
                        return new TimeSpan(0, _intervalValue, 0);
                    case TimeOperatorEnum.Seconds:
                        return new TimeSpan(0, 0, _intervalValue);
                    case TimeOperatorEnum.Years:
                        // A year is a fixed 365 days, with the product computed as an int.
                        return new TimeSpan(_intervalValue * 365, 0, 0, 0, 0);
                    default:
                        // Unlisted enum values yield TimeSpan.MaxValue.
                        return TimeSpan.MaxValue;
                }
            }
        }

        public int IntervalValue
        {
            get { return _intervalValue; }
            set { _intervalValue = value; }
        }

        public TimeOperatorEnum IntervalOperator
        {
            get { return _intervalOperator; }
            set { _intervalOperator = value; }
        }

        public bool Confirm
        {
            get { return _confirm; }
            set { _confirm = value; }
        }

        #endregion

        #region Serialize/Deserialize

        /// <summary>
        /// Rewinding before Read matters here as in every Serialize; without it the array stays all
        /// zeros.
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
        /// Every type in the stream resolves through the restricted binder, and the cast throws if
        /// the root object is not a TimeSelection.
        /// </summary>
        public static TimeSelection Deserialize(byte[] buf)
        {
            TimeSelection returnConfig = null;
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new Utils.RestrictedSerializationBinder();
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(buf);
            returnConfig = (TimeSelection)formatter.Deserialize(memoryStream);

            return returnConfig;
        }

        #endregion
    }
}
