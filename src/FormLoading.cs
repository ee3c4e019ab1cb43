/*
 * A borderless, topmost splash window with a progress bar, a percent label and a localized loading
 * message, shared as one lazily created instance. Callers obtain it through getInstance, set the
 * range with InitProgressValues, and then call IncreaseProgressValue once per finished step. That
 * call may come from a worker thread, in which case it redirects itself onto the form's UI thread
 * before touching any control.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Norvavan.Tracking
{
	/// <summary>
	/// FormLoading 的摘要说明。
	/// </summary>
	public class FormLoading : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.ProgressBar progressBar1;
		delegate void IncreaseProgressValueCallBack(); 
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelLoading = new System.Windows.Forms.Label();
            this.labelPercent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 25);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(207, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // labelLoading
            // 
            this.labelLoading.AutoSize = true;
            this.labelLoading.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelLoading.Location = new System.Drawing.Point(81, 69);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Size = new System.Drawing.Size(69, 15);
            this.labelLoading.TabIndex = 1;
            this.labelLoading.Text = "正在加载...";
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(186, 7);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(25, 15);
            this.labelPercent.TabIndex = 2;
            this.labelPercent.Text = "0 %";
            // 
            // FormLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(231, 95);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.labelLoading);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLoading";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "正在刷新…";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		private FormLoading()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            SetText();
			// The default range is 0 to 100, so until the range is reset each step adds one
			// percent.
			InitProgressValues(0,100);
			// The delegate is created once so that a cross-thread call to IncreaseProgressValue
			// can re-invoke itself on the UI thread.
			_delegateIncreaseProgressValue = new IncreaseProgressValueCallBack(IncreaseProgressValue);
		}

		private static readonly object _lockObject = new object();
        private System.Windows.Forms.Label labelLoading;
        private System.Windows.Forms.Label labelPercent;
		private static FormLoading _instance = null;
        private IncreaseProgressValueCallBack _delegateIncreaseProgressValue;

		public static FormLoading getInstance ()
		{
			lock (_lockObject)
			{
				if (_instance == null) 
					_instance = new FormLoading();
			}
			return _instance;
		}

		public void InitProgressValues (int iMin,int iMax)
		{
			progressBar1.Minimum = (iMin>=0?iMin:0);
			// Maximum is forced above Minimum; for example, (5, 3) gives a range of 5 to 6. This
			// keeps the percent division from dividing by zero.
			progressBar1.Maximum = (iMax>progressBar1.Minimum?iMax:progressBar1.Minimum+1);
			progressBar1.Value   = progressBar1.Minimum;
            labelPercent.Text = "0 %";
			progressBar1.Refresh();
            labelPercent.Refresh();
            labelLoading.Refresh();
		}

		public void IncreaseProgressValue()
		{
			if(progressBar1.InvokeRequired)    
			{  
				// Invoke blocks until the UI thread has run the step, and the return stops this
				// thread from also touching the controls.
				this.Invoke(_delegateIncreaseProgressValue); 
				return;  
			}  
			lock (_lockObject)
			{
				// The value stops at Maximum, so any extra calls leave the bar full at 100.
				if (progressBar1.Value < progressBar1.Maximum)
					progressBar1.Value += 1;
				progressBar1.Refresh();
				// With Minimum 0, Maximum 200 and Value 50, this gives 50 / 200 * 100 = 25,
				// formatted with no decimals.
				labelPercent.Text = "" + (((float)(progressBar1.Value - progressBar1.Minimum) / (float)(progressBar1.Maximum - progressBar1.Minimum)) * 100).ToString("F0");
                labelPercent.Refresh();
                labelLoading.Refresh();
			}
		}
        private void SetText()
        {
            // The message is looked up by key through the Language singleton.
            labelLoading.Text = Language.getInstance().GetString("ID_LOADING");
        }
	}
}
