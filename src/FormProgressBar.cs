using System.Windows.Forms;
using System.ComponentModel;


namespace Norvavan.Tracking
{
  /// <summary>
  /// Marquee window that loops until AbordFlag is set and then closes itself.
  /// </summary>
  public class FormProgressBar : Form
  {
    #region "attribut"
    /// <summary>
    /// Read on each loop pass from another thread with no lock or volatile, so the loop may notice
    /// a change late.
    /// </summary>
    private bool _abordFlag; //désactive le form
    private IContainer components;
    private ProgressBar progressBar1;
    #endregion


    #region "accesseurs"
    //Active ou désactive le form en fonction de la valeur
    public bool AbordFlag
    {
      set { _abordFlag = value; }
    }
    #endregion


    #region "constructeurs"
    public FormProgressBar()
    {
      InitializeComponent();
      SetControlsText();

      //Ecrase le contrôle d'erreur de Thread accédant à l'IHM
      CheckForIllegalCrossThreadCalls = false;
    }
    #endregion


    #region "Method"
    //exécution de la barre 
    public void Run()
    {
      try
      {
        //Affiche 
        Show();

        //Définit la valeur de progession minimum
        progressBar1.Value = 0;

        // Blocks the calling thread until the flag is set, so it has to run on a thread other than
        // the one setting it.
        while (_abordFlag == false)
        {
          // Steps by one every 100 ms; with the default maximum of 100 one lap takes about ten
          // seconds.
          progressBar1.Value = progressBar1.Value + 1;
          System.Threading.Thread.Sleep(100);

          // Reset on reaching the maximum so the next increment never goes past it.
          if (progressBar1.Value == progressBar1.Maximum)
          {
            progressBar1.Value = progressBar1.Minimum;
          }
        }
      }
      catch (System.Threading.ThreadAbortException ex) { }
      catch (System.Exception ex) { }
      finally
      {
        //Ferme l'IHM
        Close();
        // Mono ignores Close() while a modal dialog (the caller) is the active form; Dispose()
        // destroys the window on the thread that made it (after Close() it does nothing more).
        Dispose();
      }
    }

    //Affiche les textes dans les langues depuis le fichier 
    private void SetControlsText()
    {
      Language language = Language.getInstance();
      Text = language.RM.GetString("ReadInProgress", language.Culture);
    }

    protected override void Dispose(bool disposing)
    {
      //Conteneur
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion


    #region "InitializeComponent"
    private void InitializeComponent()
    {
      progressBar1 = new System.Windows.Forms.ProgressBar();
      SuspendLayout();

      progressBar1.Location = new System.Drawing.Point(12, 15);
      progressBar1.Name = "progressBar1";
      progressBar1.Size = new System.Drawing.Size(268, 23);
      progressBar1.Style = ProgressBarStyle.Marquee;
      progressBar1.TabIndex = 0;

      AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(292, 58);
      ControlBox = false;
      Controls.Add(progressBar1);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "FormProgressBar";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterScreen;
      Text = "Progression en cours";
      TopMost = true;
      ResumeLayout(false);
    }
    #endregion
  }
}
