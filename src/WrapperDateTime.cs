using System;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The date range a statistics window reports on, shared with its report selection dialogs,
    /// and whether the report is a daily one.
    /// </summary>
    public class WrapperDateTime
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool IsDailyReport { get; set; }
    }
}
