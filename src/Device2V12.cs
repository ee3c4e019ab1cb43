using System;
using System.Threading;
using System.Windows.Forms;
using Norvavan.Tracking.Properties;


namespace Norvavan.Tracking
{
  /// <summary>
  /// Shows the latest stored values of one device on its grid row; the two run methods do the same
  /// work, one called directly and one matching the thread-pool callback signature.
  /// </summary>
  public class Device2V12 : IDevice2
  {

    #region "attribut"
    private RecordDeviceDetail0 _rdd0;
    private RecordDeviceDetail2 _rdd2;
    private RecordDeviceDatabaseFile _rddf;
    private DataGridViewRow _row; //Instance de manipulation des éléments de l'interface IHM
    private DeviceCommunicationV12 __deviceCommunication; //Instance de communication l'appareil
    private TableCurrentValuesV12 __tableCurrentValues;
    private volatile bool _isExecuted;
    private volatile bool _isCompleted;
    #endregion


    #region "interface IDevice"

    //Indique si l'appareil a été traité par le processus d'analyse
    public bool IsExecuted
    {
      get { return _isExecuted; }
      set { _isExecuted = value; }
    }

    //Indique si le traitement de l'appareil est terminé
    public bool IsCompleted
    {
      get { return _isCompleted; }
      set { _isCompleted = value; }
    }

    #endregion


    #region "accesor attribut"
    //récupère la propriété _rdd0 de type RecordDeviceDetail0
    public RecordDeviceDetail0 RDD0
    {
      get { return _rdd0; }
    }

    //Récupère la propriété _row contenant la ligne correspondante sur l'IHM
    public DataGridViewRow Row
    {
      get { return _row; }
    }
    #endregion


    #region "constructor"
    //Constructeur de la sous-classe de l'appareil Device2V12
    //rdd0 et rddf nécessaires en entrée, permettant de construire une instance de manipulation de l'appareil
    //Et corresondance avec l'interface en fonction des informations lisibles
    public Device2V12(RecordDeviceDetail0 rdd0, RecordDeviceDatabaseFile rddf, DataGridViewRow row)
    {
      _rdd0 = rdd0;
      _rddf = rddf;
      _row = row;

      //Instance de manipulation de l'appareil en tant que client réseau
      __deviceCommunication = new DeviceCommunicationV12(_rdd0);
      __tableCurrentValues = new TableCurrentValuesV12(rddf.DatabaseName);
    }
    #endregion


    #region "methode run"
    //Méthode pour lire les valeurs de l'appareil
    //La valeur de retour est void 
    public void Run()
    {
        WaitCallbackRun(null);
    }

    public void WaitCallbackRun(object state)
    {

      _isExecuted = true;

      if (_row != null)
      {
        //Tableau des données
        int[] values = ReadCurrentTable();

        // The cells and their bitmaps belong to the UI thread of the list that shows the
        // row, so the values read here are written there; the run counts as completed
        // once they are handed over. A row that is no longer in a list gets nothing.
        try
        {
          _row.DataGridView.BeginInvoke(new MethodInvoker(delegate
          {
            try
            {
              //Mise à jour affichage des valeurs des appareils sur l'IHM
              if (values != null)
              {
                for (int i = 0; i < values.Length; i++)
                {
                  if ((i >= 11 && i <= 13) || (i >= 17 && i <= 24) || i == 28)
                  {
                    if (values[i] > 32767)
                    {
                      values[i] = values[i] - 65536;
                    }
                  }
                }

                _row.Cells[13].Value = Math.Round((Convert.ToDouble(values[27]) * values[0] * 0.001), 2);
                _row.Cells[14].Value = Math.Round((Convert.ToDouble(values[26]) * values[0] * 0.001), 2);
                _row.Cells[15].Value = Math.Round((Convert.ToDouble(values[25]) * values[0] * 0.001), 2);
                _row.Cells[16].Value = Math.Round((Convert.ToDouble(values[29]) * values[0] * 0.001), 2);

                _row.Cells[17].Value = Math.Round((values[2] * 0.1), 2);
                _row.Cells[18].Value = Math.Round((values[3] * 0.1), 2);
                _row.Cells[19].Value = Math.Round((values[4] * 0.1), 2);

                _row.Cells[20].Value = Math.Round((Convert.ToDouble(values[5]) * values[0] * 0.001), 2);
                _row.Cells[21].Value = Math.Round((Convert.ToDouble(values[6]) * values[0] * 0.001), 2);
                _row.Cells[22].Value = Math.Round((Convert.ToDouble(values[7]) * values[0] * 0.001), 2);
                _row.Cells[23].Value = Math.Round((values[17] * 0.01), 2);
                _row.Cells[24].Value = Math.Round((values[18] * 0.01), 2);
                _row.Cells[25].Value = Math.Round((values[19] * 0.01), 2);
              }
            }
            catch (System.Threading.ThreadAbortException thrEx)
            {
              // This handler and the next log under the name "Run()" although they are in
              // WaitCallbackRun.
              Logger.getInstance().Warning(_rdd0.Id, "Device2V12", "Run()", thrEx.Message);
            }
            catch (Exception ex)
            {
              Logger.getInstance().Error(_rdd0.Id, "Device2V12", "Run()", ex.Message);
            }
            finally
            {
              //Modification de l'état de connexion 
              try
              {
                _rdd2 = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetRecord(_rdd0.Id);
                _row.Cells[0].Value = Utility.GetDeviceConnectionImage(_rdd2);
              }
              catch (Exception ex)
              {
                Logger.getInstance().Error(_rdd0.Id, "Device2V12", "WaitCallbackRun(object state)", ex.Message);
                _row.Cells[0].Value = Resources.deviceConnectionUnknown;
              }
            }
          }));
        }
        catch (Exception e)
        {
          Logger.getInstance().Warning(_rdd0.Id, "Device2V12", "WaitCallbackRun", e.Message);
        }
        finally
        {
          _isCompleted = true;
        }
      }
    }
    #endregion


    #region "methode private"
    //Méthode interne de manipulation de l'appareil 
    //Retourne un tableau d'entiers, qui contient le tableau de valeur des appareils
    private int[] ReadCurrentTable()
    {
      int[] values = null;
      int npRdd0 = -1;
      int npMyHost = -1;

      try
      {

        npRdd0 = DatabaseDeviceMaster.getInstance().tableHostDevice.GetHostId(_rdd0.Id);
        npMyHost = Utility.GetMyHostId();

        // Ids above zero are needed for both the device's host and this host before the table is
        // read.
        if ((npRdd0 > 0) && (npMyHost > 0))
        {
          RecordCurrentValuesV12 rcv12_recent = __tableCurrentValues.GetLastRecord();

          if (rcv12_recent != null)
          {
            // Only a record newer than two minutes before the local clock is used; the record time
            // and DateTime.Now must share a time base.
            if (DateTime.Compare(rcv12_recent.Time, DateTime.Now.AddMinutes(-2)) > 0)
            {
              values = rcv12_recent.Values32;
            }
          }
        }
      }
      catch (System.Threading.ThreadAbortException)
      {
        // Rethrown so an abort is not logged as an ordinary error and still stops the thread.
        throw;
      }
      catch (Exception ex)
      {
        // Other failures are logged and give null, so callers skip the display update.
        Logger.getInstance().Error(_rdd0.Id, "Device2V12", "ReadFromDeviceClientNetwork()", ex.Message);
      }
      return values;
    }
    #endregion
  }
}
