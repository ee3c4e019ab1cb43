/*
 * Describes one machine row (id, MAC address, machine name, password) and offers static helpers
 * that read the local MAC address and machine name. One constructor fills the record from a
 * four-column table row; the other builds it from values without a table id.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Contient les informations relatives à une machine
    /// </summary>
    public class RecordHost
    {
        #region Exposed variables

        /// <summary>
        /// Id dans la table des machines
        /// </summary>        
        private int _recordId;
        public int RecordId
        {
            get { return _recordId; }
            set { _recordId = value; }
        }

        /// <summary>
        /// Adresse MAC du poste
        /// </summary>
        private string _mac;
        public string Mac
        {
            get { return _mac; }
            set { _mac = value; }
        }

        /// <summary>
        /// Nom de la machine
        /// </summary>
        private string _machineName;
        public string MachineName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }

        /// <summary>
        /// Motif de passe par défault
        /// </summary>
        private string _password;
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public RecordHost(System.Data.DataRow Row)
        {            
            // A row with any other column count leaves every field at its default (id 0, strings
            // null) rather than throwing.
            if (Row.ItemArray.Length != 4)
            {
                return;
            }

            // A non-numeric id leaves RecordId at 0 instead of throwing.
            int.TryParse(Row[0].ToString(), out _recordId);
            _mac = Row[1].ToString();
            _machineName = Row[2].ToString();
            _password = Row[3].ToString();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>        
        public RecordHost(string Mac, string MachineName, string Password)
        {            
            // This constructor does not set RecordId, so it stays 0 until assigned.
            _mac = Mac;
            _machineName = MachineName;
            _password = Password;
        }

        #endregion

        #region GetMacAddress

        public static string GetMacAddress()
        {
            string Result = "";

            try
            {
                // Interfaces are checked in the order the system returns them, and the first one
                // of Ethernet type wins; other types are skipped. The address comes back as hex
                // digits without separators, for example 001122AABBCC.
                NetworkInterface[] Interfaces = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface ni in Interfaces)
                {
                    if (ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        Result = ni.GetPhysicalAddress().ToString();
                        break;
                    }
                }
            }
            catch
            {
                // Any failure while listing interfaces gives an empty string, the same value
                // returned when no Ethernet interface exists.
                Result = "";
            }

            return Result;
        }

        #endregion

        #region GetMotherBoardID

        private static string GetMotherBoardID()
        {
            return null;
        }

        #endregion

        #region GetMachineName

        public static string GetMachineName()
        {
            return Environment.MachineName;
        }

        #endregion

    }
}
