/*
 * Holds one event's time span, report flag, type code and record id as plain mutable properties.
 * The properties have no checks between them, so End may be set earlier than Start.
 */
using System;

namespace Norvavan.Tracking
{
    public class WrapperEventDateTime
    {
        private DateTime start;
        private DateTime end;
        private Boolean createReport;
        private Byte eventType;
        private Int32 eventRecordId;

        public DateTime Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }
        public DateTime End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }
        public Boolean CreateReport
        {
            get
            {
                return createReport;
            }
            set
            {
                createReport = value;
            }
        }
        public Byte EventType
        {
            get
            {
                return eventType;
            }
            set
            {
                eventType = value;
            }
        }
        public Int32 EventRecordId
        {
            get
            {
                return eventRecordId;
            }
            set
            {
                eventRecordId = value;
            }
        }

        /// <summary>
        /// Start and End get the same DateTime.Now value through the chained assignment, which
        /// gives a zero-length span. EventRecordId starts at -1 and EventType at its default of 0
        /// until a caller sets them.
        /// </summary>
        public WrapperEventDateTime()
        {
            this.start = this.end = DateTime.Now;
            this.createReport = false;
            this.eventRecordId = -1;
        }
    }
}
