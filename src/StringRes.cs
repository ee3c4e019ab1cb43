namespace Norvavan.Tracking
{
    /// <summary>
    /// The SQL of TableDevicesDetails1 (tbl_DevicesDetails). Statements that the caller completes
    /// with a number and ")" end with "(".
    /// </summary>
    public class StringRes
    {
        /// <summary>
        /// Built once, when the type is first used. getInstance always returns this object.
        /// </summary>
        private static readonly StringRes _instance = new StringRes();

        /// <summary>
        /// Returns the name as its only row when the table exists, and no row when it does not.
        /// </summary>
        public readonly string SELECT_NAME_FROM_SYSOBJECTS_WHERE_XTYPE_U_AND_NAME__tbl_DevicesDetails_ORDER_BY_NAME = "SELECT name FROM sysobjects WHERE xtype = 'U' AND name = 'tbl_DevicesDetails' ORDER BY name";
        /// <summary>
        /// fileName and tag can be null. The insert below never fills them.
        /// </summary>
        public readonly string CREATE_TABLE_tbl_DevicesDetails__id_int_IDENTITY_1_1_NOT_NULL_PRIMARY_KEY__fileName_nvarchar_255__description_nvarchar_255__tag_nvarchar_255__folderID_int__deviceID_int = "CREATE TABLE tbl_DevicesDetails (id int IDENTITY(1,1) NOT NULL PRIMARY KEY, fileName nvarchar(255), description nvarchar(255), tag nvarchar(255), folderID int, deviceID int)";
        /// <summary>
        /// The statement ends inside an N'...' literal. The caller appends the description, closes
        /// the quote, and then adds the folderID and deviceID values and ")". Only three columns
        /// are inserted, whatever the constant name lists.
        /// </summary>
        public readonly string INSERT_INTO_tbl_DevicesDetails_fileName_description_tag_folderID_deviceID_VALUES__ = "INSERT INTO tbl_DevicesDetails (description, folderID, deviceID) VALUES (N'";
        /// <summary>
        /// The caller appends the device number and ")". For example, device 7 gives "... WHERE
        /// (deviceID = 7)".
        /// </summary>
        public readonly string DELETE_FROM_tbl_DevicesDetails_WHERE_deviceID_ = "DELETE FROM tbl_DevicesDetails WHERE (deviceID = ";
        // The readers take three columns: deviceID, description, folderID.
        public readonly string SELECT___FROM_tbl_DevicesDetails_WHERE_deviceID_ = "SELECT deviceID, description, folderID FROM tbl_DevicesDetails WHERE (deviceID = ";
        public readonly string SELECT___FROM_tbl_DevicesDetails_WHERE_folderID_ = "SELECT deviceID, description, folderID FROM tbl_DevicesDetails WHERE (folderID = ";
        public readonly string SELECT_folderId_FROM_tbl_DevicesDetails_WHERE_deviceID_ = "SELECT folderID FROM tbl_DevicesDetails WHERE (deviceID = ";
        public readonly string SELECT_COUNT__FROM_tbl_DevicesDetails_WHERE_deviceID_right = "SELECT COUNT(*) FROM tbl_DevicesDetails WHERE deviceID = right";
        public readonly string SELECT_ALL_FROM_tbl_DevicesDetails = "SELECT deviceID, description, folderID FROM tbl_DevicesDetails ORDER BY deviceID";
        /// <summary>
        /// This has no WHERE clause, so the caller must close the literal and add the row filter.
        /// </summary>
        public readonly string UPDATE_nvarchar_SET_description__ = "UPDATE tbl_DevicesDetails SET description = N'";

        public static StringRes getInstance()
        {
            return _instance;
        }
    }
}
