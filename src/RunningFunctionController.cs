namespace Norvavan.Tracking
{
    /// <summary>
    /// Numbered guard around whole method bodies: answers so that the guarded bodies run.
    /// </summary>
    public static class RunningFunctionController
    {
        /// <summary>
        /// Callers compare these ids by value only, so each one must stay distinct.
        /// </summary>
        public const int DEVICE_CONTROLLER_RUN = 1;
        public const int DEVICE_CONTROLLER_CLEAR = 2;
        public const int DEVICE_CONTROLLER_ADD_REQUEST_DEVICE = 3;
        public const int DEVICE_CONTROLLER_REMOVE_DEVICE = 4;
        public const int DEVICE_CONTROLLER_SET_DEVICE_HASH = 5;
        public const int DATABASE_SET_DATABASE = 6;
        public const int DATABASE_CREATE_TABLES = 7;
        public const int DATABASE_DISPOSE = 8;
        public const int DATABASE_DELETE_TABLES = 9;
        public const int ALARM_PHASE_UNDER_COMP_V18_TO_HTML = 10;

        /// <summary>
        /// True only for REMOVE_DEVICE (4), SET_DEVICE_HASH (5) and DELETE_TABLES (9). Every other
        /// id, including unknown numbers, gives false.
        /// </summary>
        public static bool IsRestrictExecute(int function)
        {
            return function == DEVICE_CONTROLLER_REMOVE_DEVICE || function == DEVICE_CONTROLLER_SET_DEVICE_HASH || function == DATABASE_DELETE_TABLES;
        }
    }
}
