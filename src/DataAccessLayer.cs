using System;
using System.Data;
using System.Data.SqlClient;

namespace Norvavan.Tracking
{
    /// <summary>
    /// SQL üzerinde iþlemler yapmayý saðlar
    /// </summary>
    public class DataAccessLayer : IDisposable
    {
        /// <summary>
        /// A single connection is reused by every call. Each call opens it and closes it again, so
        /// concurrent use of one instance is not supported.
        /// </summary>
        string ConnectionString;
        SqlConnection conn;
        private bool disposed = false; // to detect redundant calls

        /// <summary>
        /// DataAccessLayer cons.
        /// </summary>
        /// <param name="connStrText"></param>
        public DataAccessLayer(string connStrText)
        {
            ConnectionString = connStrText;
            conn = new SqlConnection(ConnectionString);
        }

        /// <summary>
        /// Bakýlmasý diðer metotlar tarafýndan kullanýlan iç metot.
        /// Connectioný açar.
        /// </summary>
        void Open()
        {
            try
            {
                // Open() is skipped when the connection is already open, so that nested calls do
                // not throw.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
            }

            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Bakýlmasý diðer metotlar tarafýndan kullanýlan iç metot.
        /// Connectioný kapatýr.
        /// </summary>
        void Close()
        {
            try
            {
                // This null check matters after Dispose, which sets conn to null. A close failure
                // is logged, not thrown.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "SQL Hatasý", "Connection Açýk kaldý", ex.Message);
            }
        }

        /// <summary>
        /// Paralel objelerde unmanageed kodu elimine eder.
        /// GC.SuppressFinalize bak
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Paralel objelerde unmanageed kodu elimine eder.
        /// GC.SuppressFinalize bak
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes repeated Dispose calls do nothing.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (conn != null)
                    {

                        conn.Dispose();
                        conn = null;
                    }
                }

                // Note disposing has been done.
                disposed = true;

            }
        }

        /// <summary>
        /// DataAccessLayer dest.
        /// paralel objelerde kaynak oluþturmaya dönük
        /// </summary>
        ~DataAccessLayer()
        {
            // The finalizer passes false, so it never touches conn, which may already have been
            // finalized.
            Dispose(false);
        }

        /// <summary>
        /// ver tipi olarak text alarak command object oluþturur.
        /// </summary>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        SqlCommand GetSqlCommand(string sqlText, params SqlParameter[] parameters)
        {
            // Values either come as parameters or are already formatted into the text by the caller.
            SqlCommand cmd = new SqlCommand(sqlText, conn);
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddRange(parameters);
            return cmd;
        }
        /// <summary>
        /// Komutu çalýþtýrýr, selectten veritablosu oluþturur
        /// </summary>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public DataTable ExecuteReader(string sqlText, params SqlParameter[] parameters)
        {
            DataTable datatableObject = new DataTable("Records");
            SqlDataReader dataReader = null;

            try
            {
                Open();
                SqlCommand command = GetSqlCommand(sqlText, parameters);
                dataReader = command.ExecuteReader();

                // Columns are unnamed and every value is converted to a string. A DBNull becomes
                // an empty string, so callers read by index and must parse types themselves.
                for (int i = 0; i < dataReader.FieldCount; i++)
                {
                    datatableObject.Columns.Add(new DataColumn());
                }
                while (dataReader.Read())
                {
                    DataRow row = datatableObject.NewRow();
                    for (int i = 0; i < dataReader.FieldCount; i++)
                    {
                        row[i] = dataReader[i].ToString();
                    }
                    datatableObject.Rows.Add(row);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The connection is closed in finally, after the reader is fully consumed. The
                // reader itself is not closed before that.
                Close();
            }
            return datatableObject;
        }

        /// <summary>
        /// Dataya gelen Insert, Update ve Delete yapýlamasý saðlanýr. 
        /// </summary>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public bool _ExecuteNonQuery(string sqlText)
        {
            int res;
            try
            {
                Open();
                SqlCommand command = GetSqlCommand(sqlText);
                res = command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Close();
            }


            // This returns true only when at least one row was affected. A statement that matches
            // no rows returns false rather than throwing.
            return res > 0;

        }
        /// <summary>
        /// Dataya gelen Insert, Update ve Delete yapýlamasý saðlanýr. 
        /// </summary>
        /// <param name="sqlText"></param>
        public void ExecuteNonQuery(string sqlText, params SqlParameter[] parameters)
        {
            try
            {
                Open();
                SqlCommand command = GetSqlCommand(sqlText, parameters);
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Dataya gelen select sql yapýlamasý saðlanýr. 
        /// </summary>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public object ExecuteScaler(string sqlText, params SqlParameter[] parameters)
        {
            object res = null ;
            try
            {
                Open();
                SqlCommand command = GetSqlCommand(sqlText, parameters);
                // ExecuteScalar returns the first column of the first row, null when there are no
                // rows, and DBNull when that value is SQL NULL.
                res = command.ExecuteScalar();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Close();
            }

            return res;
        }

        /// <summary>
        /// Connection pool nu temizlemeye yarýyor.
        /// </summary>
        public void ClearAllPools()
        {
            // This clears the pools of every connection string in the process, not just this one.
            SqlConnection.ClearAllPools();
        }

        /// <summary>
        /// Açýlmýþ bulunan Database'e baðlanýlabiliyor mu diye test eder.
        /// </summary>
        /// <returns></returns>
        public bool TestConnection()
        {
            bool isOpen = false;
            try
            {
                Open();
                isOpen = true;
                
            }
            catch
            {
                isOpen = false;
            }
            finally
            {
                Close();
            }
            return isOpen;
        }

        /// <summary>
        /// Database de gerekli yetkilere sahip olma durumunu test eder
        /// </summary>
        /// <returns></returns>
        public bool TestPermission()
        {
            bool isPermissionOk = false;
            try
            {
                
                ExecuteNonQuery("IF EXISTS (SELECT name FROM sys.databases WHERE name = 'test') drop database test");
                ExecuteNonQuery("create database test");
                ExecuteNonQuery("drop database test");
                isPermissionOk = true;
            }
            catch (Exception ex)
            {
                Logger.getInstance().FatalError(-1, "Yetkisex Kullanýcý", "Database Create-Drop iþlemi yapamýyor", ex.Message);
                isPermissionOk = false;
            }
            return isPermissionOk;
        }
    }
}
