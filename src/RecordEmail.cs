/*
 * Holds one email schedule entry: host, recipient and sender IDs, a Contents byte, a start time, a
 * Period and the next send time. It is built either from a database row or from separate values,
 * in which case RecordId is left at 0.
 */
using System;

namespace Norvavan.Tracking
{
    public class RecordEmail
    {
        private int recordId;
        private int hostId;
        private int emailToId;
        private int emailFromId;
        private byte contents;
        private DateTime startTime;
        private int period;
        private DateTime nextTime;

        #region // Properties
        public int RecordId
        {
            get { return recordId; }
            set { recordId = value; }
        }
        public int HostId
        {
            get { return hostId; }
            set { hostId = value; }
        }
        public int EmailToId
        {
            get { return emailToId; }
            set { emailToId = value; }
        }
        public int EmailFromId
        {
            get { return emailFromId; }
            set { emailFromId = value; }
        }
        public byte Contents
        {
            get { return contents; }
            set { contents = value; }
        }
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        public int Period
        {
            get { return period; }
            set { period = value; }
        }
        public DateTime NextTime
        {
            get { return nextTime; }
            set { nextTime = value; }
        }
        #endregion

        /// <summary>
        /// Reads an Emails row by position: id, HostId, EmailToId, EmailFromId, Contents,
        /// StartTime, Period, NextSendTime.
        /// </summary>
        public RecordEmail(System.Data.DataRow row)
        {
            // Each column goes through ToString and a parse, so a DBNull column becomes an empty
            // string and throws FormatException. The dates are parsed with the current culture's
            // rules.
            this.recordId = int.Parse(row[0].ToString());
            this.hostId = int.Parse(row[1].ToString());
            this.emailToId = int.Parse(row[2].ToString());
            this.emailFromId = int.Parse(row[3].ToString());
            // Contents must parse as 0 to 255; a larger stored value throws OverflowException.
            this.contents = byte.Parse(row[4].ToString());
            this.startTime = DateTime.Parse(row[5].ToString());
            this.period = int.Parse(row[6].ToString());
            this.nextTime = DateTime.Parse(row[7].ToString());
        }

        /// <summary>
        /// RecordId is not set here and stays 0 until it is assigned through the property.
        /// </summary>
        public RecordEmail(int hostId, int emailToId, int emailFromId, 
                            byte contents, 
                            DateTime startTime, int period, DateTime nextTime)
        {
            this.hostId = hostId;
            this.emailToId = emailToId;
            this.emailFromId = emailFromId;
            this.contents = contents;
            this.startTime = startTime;
            this.period = period;
            this.nextTime = nextTime;
        }
    }
}
