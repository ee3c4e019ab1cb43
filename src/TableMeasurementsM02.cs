/*
 * Checks for and clears the measurements-m02 table in schema kaeluser through a DataAccessLayer
 * that SetDatabase can swap for one bound to another database.
 */
using System;

namespace Norvavan.Tracking
{
    class TableMeasurementsM02 : ITable, ITableMeasurements
    {
        private DataAccessLayer dal;

        public TableMeasurementsM02(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        /// <summary>
        /// Rebinds every later call to database d by replacing dal; nothing else in the instance
        /// changes.
        /// </summary>
        public void SetDatabase(string d)
        {
            dal = new DataAccessLayer(SettingDatabase.getInstance().ConnectionString(d));
        }

        public bool Exist()
        {
            object temp = "";
            try
            {
                temp = dal.ExecuteScaler("SELECT table_name FROM information_schema.tables WHERE (table_schema = 'kaeluser') AND (table_type = 'BASE TABLE') AND (table_name = 'measurements-m02')");
            }
            catch (Exception exc)
            {
                throw exc;
            }

            // No matching table gives a null scalar and so false; true needs the exact table name
            // back.
            if (temp == null) return false;

            if (temp.ToString() == "measurements-m02") return true;
            else return false;
        }

        public void Create()
        {
           
        }

        public void Delete()
        {
            // The lock is on the current dal object, so it only orders Delete calls that see the
            // same DataAccessLayer; after SetDatabase a new object is locked.
            lock (dal)
            {
                try
                {
                    dal.ExecuteNonQuery("DELETE FROM kaeluser.\"measurements-m02\"");
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
        }

        public IRecordMeasurements GetRecordX(DateTime t)
        {
            return null;
        }

    }
}
