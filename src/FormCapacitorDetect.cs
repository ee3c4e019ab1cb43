/*
 * Runs the capacitor detection sequence against the monitoring device, started by the OK button.
 * Any capacitors flagged in FormMonitoringV12.deviceValues are first switched off one at a time.
 * The code then takes one or two 10-second averages of three per-phase readings and derives four
 * values for FormCapacitorResult. Worker threads (capSwitchOffManager with its iscapoff watcher,
 * and _olcumal) poll the shared device values while the UI thread sits in a modal dialog; each
 * worker ends by closing that dialog through Invoke, which lets button1_Click continue. Threads
 * share state through static fields and the volatile olcumTamamlandi flag, and every cancel ends
 * in one path that queues a reset command and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Media;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Modal form whose whole workflow runs inside button1_Click; the radio buttons only choose
    /// which measurement path that handler takes.
    /// </summary>
    public class FormCapacitorDetect : Form
    {

        private IContainer components;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Button button1;


        /// <summary>
        /// Rows are indexed by lng and columns by text role; the constructor reads column 0 as this
        /// form's title and column 1 as the initial text of kaybolcakforma.
        /// </summary>
        public static string[,] lbaling = new string[4, 4]
        {

        {

        "Конденсаторный детектирующий процесс",

        "Panodaki tüm kondansatörler devreye alınacaktır.",

        "Devreye Al",

        "Hayır"

        },

        {

        "Capacitor Detection Process",

        "All capacitors in abnormal mode will be switched.",

        "Yes, Proceed",

        "No"

        },

        {

        "Мониторинг потребляемой реактивной мощности на тарифах.",

        "Все конденсаторы в ненормальном режиме будут включены.",

        "Да, пере изделаное",

        "Нет"

        },

        {

        "OK",

        "جميع المكثفات في وضع غير طبيعي سيتم تحويله." ,

        "نعم ، متابعة" ,

        "لا"

        }
        };

        /// <summary>
        /// Per-instance [language, role] table: column 0 is appended to the capacitor number while
        /// a switch-off is awaited, column 1 titles the measurement wait dialog.
        /// </summary>
        private string[,] msg7;
        public static string[,] msg8 = new string[4, 2]
        {

    {

      "Devreye Alma İşlemi Başarısız",

      "Lütfen Dağıtım Merkezi ile temasa geçiniz."

    },

    {

      "Connection Process Failed",

      "Please contact the Distribution Center."

    },

    {

      "Отказ процесса подключения",

      "Пожалуйста, свяжитесь с Центром распределения."

    },

    {

      "فشل عملية الاشتراك",

      "يرجى الاتصال بمركز التوزيع."

    }

        };
        /// <summary>
        /// Set true by iscapoff once the capacitor it was watching stops being the lowest active
        /// one; this class never resets it.
        /// </summary>
        public static bool capacitoroutStatus = false;
        public static bool manuelmodStatus = false;
        /// <summary>
        /// Modal dialog shown on the UI thread while capSwitchOffManager runs; closing it is what
        /// releases button1_Click.
        /// </summary>
        private FormKaybolan kaybolcakformb;
        private FormDummy form;
        private FormDummy2 OlcumBeklemeForm;
        /// <summary>
        /// Capacitor number iscapoff is waiting on, copied from its thread argument.
        /// </summary>
        public static int capno = 0;

        /// <summary>
        /// Lowest active capacitor number chosen by capSwitchOffManager, sent to the device and
        /// shown in the progress titles.
        /// </summary>
        public static int processCap = 0;
        /// <summary>
        /// Percentage read after FormPowerWindow closes; this class only reads it, and at its
        /// starting value 0 the whole measured total counts as the three-phase share.
        /// </summary>
        public static int monofazeoran = 0;
        public static int lng = 0;
        /// <summary>
        /// Shared cancel flag: button1_Click clears it at the start of each run, any refused prompt
        /// or lost manual mode sets it, and capSwitchOffManager also clears it at the top of each
        /// loop pass.
        /// </summary>
        public static bool IsCapProcessCancel = false;
        /// <summary>
        /// Accumulator written by _olcumal on a worker thread; callers zero it before each
        /// measurement, and after a completed run it holds three 10-sample averages.
        /// </summary>
        public static int[] fazReaktifOlcumleri = new int[3];
        /// <summary>
        /// The four values passed to FormCapacitorResult: indexes 0 to 2 are per-phase values and
        /// index 3 is a total, filled differently by the two measurement paths.
        /// </summary>
        public static int[] HesapReaktifOlcumleri = new int[4];
        private FormKaybolan kaybolcakforma;
        private Modbus mbpowerselection;
        /// <summary>
        /// Set only at the very end of _olcumal, so false after the wait dialog returns means the
        /// averages were not finished; volatile because it is written on the worker and read on the
        /// UI thread.
        /// </summary>
        private volatile bool olcumTamamlandi;

        /// <summary>
        /// l is the language row of the text tables (0 Turkish, 1 English, 2 Russian, 3 Arabic).
        /// The device is reached through the open FormMonitoringV12.
        /// </summary>
        public FormCapacitorDetect(int l)
        {
            this.InitializeComponent();
            // Any out-of-range language index falls back to row 1, so l = 7 or l = -1 both select
            // the English texts and every later [lng, x] lookup stays inside the tables.
            FormCapacitorDetect.lng = l >= 0 && l < 4 ? l : 1;
            this.msg7 = new string[4, 2]
            {
                { "kondansatör devre dışı bırakılıyor...", "Faz reaktif güçleri ölçülüyor..." },
                { "capacitor is being switched off...", "Measuring phase reactive powers..." },
                { "конденсатор отключается...", "Измерение реактивной мощности фаз..." },
                { "يتم فصل المكثف...", "جارٍ قياس القدرة التفاعلية للأطوار..." }
            };
            this.form = new FormDummy();
            this.kaybolcakforma = new FormKaybolan();
            this.kaybolcakformb = new FormKaybolan();
            // The measurement wait dialog is created once and reused for every measurement in a
            // run.
            this.OlcumBeklemeForm = new FormDummy2(FormCapacitorDetect.lng);
            this.OlcumBeklemeForm.Text = this.msg7[FormCapacitorDetect.lng, 1];
            this.mbpowerselection = new Modbus();
            this.Text = FormCapacitorDetect.lbaling[FormCapacitorDetect.lng, 0];
            this.kaybolcakforma.Text = FormCapacitorDetect.lbaling[FormCapacitorDetect.lng, 1];
        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base Form
        /// release its handle.
        /// </summary>
        protected override void Dispose(bool d)
        {
            if (d && this.components != null)
                this.components.Dispose();
            base.Dispose(d);
        }

        /// <summary>
        /// Designer layout; radio button and button texts are fixed here, and the constructor only
        /// localizes the form and dialog titles.
        /// </summary>
        private void InitializeComponent()
        {

            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.button1 = new Button();
            this.SuspendLayout();
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(12, 21);
            this.radioButton1.Name = "No_ok";
            this.radioButton1.Size = new System.Drawing.Size(332, 17);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Мониторинг тока и напряжения, можно заблокировать";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(12, 55);
            this.radioButton2.Name = "Yes_ok";
            this.radioButton2.Size = new System.Drawing.Size(302, 17);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Мониторинг потребляемой реактивной мощности на тарифах.";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            this.button1.Location = new System.Drawing.Point(291, 78);
            this.button1.Name = "OK";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(378, 105);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "Kondansator_tespit";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Конденсаторный детектирующий процесс";
            this.Load += new EventHandler(this.Kondansator_tespit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Drives the whole run on the UI thread; each long step starts a worker and blocks in
        /// ShowDialog until that worker closes the dialog, so the steps run strictly in order.
        /// </summary>
        private void button1_Click(object d, EventArgs e)
        {
            string[,] lblkond = new string[4, 2]
      {

        {

          "Kondansatörler devreye alınmadan monitoring ekranına dönerseniz.Monitoring de reaktif ceza ileride sorun oluşturabilir. Kondansatör devreye alma işlemine geri dönmek istiyor musunuz? ",

          "Kapasitör Algılama İşlemi"

        },

        {

          "If you return to the monitoring screen without putting the capacitors into operation. The reactive penalty in the monitoring may cause problems in the future.Do you want to return to the capacitor switch process?",

          "Capacitor Detection Process"

        },

        {

          "Если вы вернетесь на экран мониторинга, не приступив к работе с конденсаторами. Реактивный штраф при мониторинге может вызвать проблемы в будущем. Вы хотите вернуться к процессу переключения конденсатора?",

          "Алгоритм обнаружения конденсатора"

        },

        {
          "إذا عدت إلى شاشة المراقبة دون وضع المكثفات قيد التشغيل. قد يسبب الجزاء التفاعلي في المراقبة مشاكل في المستقبل. هل ترغب في العودة إلى عملية تحويل المكثف؟" ,

          "الكشف عن مكثف"
        }

      };

            string[,] lblcount = new string[4, 2]
      {

        {

          "Güç faktörü tespit işlemi, kondansatörler ‘bir’ şer ‘bir’ şer devreye alınarak gerçekleştirilecektir.",

          "Güç Faktörü Tespiti"

        },

        {

          "Power factor detection, Capacitors ‘one’ to ‘one’ will be come operational.",

          "Power Factor Detection"

        },

        {

          "Обнаружение коэффициента мощности, емкости ‘один’ к ‘одному’ выйдет в эксплуатацию.",

          "Обнаружение коэффициента мощности"

        },

        {
          "الكشف عن عامل الطاقة ، يوضع حجم المكثفات إلى ‘واحد’ والوصول إلى ‘واحد’ آخر." ,

          "الكشف عن عامل الطاقة"
        }

      };

            string[,] lblmsg1 = new string[4, 2]
      {

        {

          "Devredeki tüm kondansatörler devre dışı bırakıldı", "Güç Faktörü Tespiti" }, {

          "All capacitors turned off",
          "Power Factor Detection"
        }, {

          "Все конденсаторы выключены",
          "Обнаружение коэффициента мощности"
        }, {

          "تم إيقاف تشغيل جميع المكثفات" ,
          "الكشف عن عامل الطاقة"
        }

      };

            string[,] lblmsg2 = new string[4, 2]
      {

        {

          "Bütün devredeki kondansatörler, devredeki faz ve toplam güç faktörü değerlerini kullanarak Kondansatör Hesap Programı ile hesaplanabilirsiniz. Gerçekleştirdiğiniz kondansatör tespit ve kondansatör seçimlerini Kondansatör Seçimleri ve Monitörleme formu dan monitöre sabitleyebilirsiniz.",

          "Güç Faktörü Tespiti"

        },

        {

          "You can calculate the capacitors in the complete process using the Capacitor Calculation Program, using the phase and total power factor values ​​in the process. You can analyze the capacitor for the capacitor that you have performed capacitor and capacitor selection from Capacitor Selections and Monitoring Form.",

          "Capacitor Detection Process"

        },

        {

          "Вы можете рассчитать конденсатор в полном процессе с помощью Калькуляционного программного обеспечения конденсатора, используя фазу и общее значение коэффициента мощности в процессе. Вы можете анализировать конденсатор для конденсатора, который вы выполняли с конденсатором и выбором конденсатора из Конденсаторных батарей и мониторинга Форма.",

          "Алгоритм обнаружения конденсатора"
        }, {
          "يمكنك حساب المكثفات في العملية الكاملة باستخدام برنامج حساب المكثفات الذي يستخدم قيم معامل القدرة الكلي والمرحلة في هذه العملية. يمكنك تحليل السعة بواسطة السعة التي قمت بتنفيذ شكل المكثف والمكثف باستخدام المكثف ومراقبة اختيارات المكثف." ,

          "الكشف عن مكثف"
        }

      };

            string[,] lblload = new string[4, 2]
      {

        {

          "Ölçülen reaktif güç tespit için yetersizdir.",

          "Yetersiz Yük"

        },

        {

          "The measured reactive power is too low for detection.",

          "Insufficient Load"

        },

        {

          "Измеренная реактивная мощность слишком мала для обнаружения.",

          "Внимание"

        }, {

          "القدرة التفاعلية المقاسة منخفضة جدًا للكشف." ,
          "انتباه"
        }

      };

            string[,] lblphase = new string[4, 2]
      {

        {

          "Faz reaktif güçleri ölçülecektir. Devam edilsin mi?",

          "Faz Ölçümü"

        },

        {

          "Phase reactive powers will be measured. Continue?",

          "Power Factor Detection"

        },

        {

          "Будет измерена реактивная мощность фаз. Продолжить?",

          "Обнаружение коэффициента мощности"

        }, {

          "سيتم قياس القدرة التفاعلية للأطوار. هل تريد المتابعة؟" ,
          "الكشف عن عامل الطاقة"
        }

      };

            string[,] lblmsg3 = new string[4, 2]
      {

        {

          "Kondansatör Tespit İşlemi İptal Edilmiştir. Önceki değerlere dönülmüştür.",

          "Dikkat"

        },

        {

          "Capacitor Detection Has Been Cancelled. Previous values ​​have been returned.",

          "Attention"

        },

        {

          "Запрос конденсатора устарел. Значения вернулись.",
          "Внимание"

        }, {

          "تم إلغاء الكشف عن المكثفات. تم العودة إلى القيم السابقة." ,
          "انتباه"
        }

      };

            // Cleared first so a flag left from an earlier run cannot cancel this one.
            FormCapacitorDetect.IsCapProcessCancel = false;
            if (FormMonitoringV12._manuelModBit)
            {
                // Masks the low 12 bits; each set bit is treated as one capacitor, and if none is
                // set the switch-off prompt is skipped entirely.
                if (((int)FormMonitoringV12.deviceValues[50] & 4095) != 0)
                {
                    DialogResult switchOffAnswer = MessageBox.Show(lblkond[FormCapacitorDetect.lng, 0], lblkond[FormCapacitorDetect.lng, 1], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (switchOffAnswer == DialogResult.Yes)
                    {
                        Thread switchOffThread = new Thread(new ThreadStart(this.capSwitchOffManager));
                        switchOffThread.Start();
                        // Blocks until capSwitchOffManager closes this dialog once no bits remain
                        // or the loop cancels.
                        this.kaybolcakforma.ShowDialog();
                        switchOffThread.Abort();
                        // Once the dialog closes, the worker is aborted and the bits are read
                        // again; any capacitor still active cancels the run.
                        if (((int)FormMonitoringV12.deviceValues[50] & 4095) != 0)
                            FormCapacitorDetect.IsCapProcessCancel = true;
                    }
                    else
                        FormCapacitorDetect.IsCapProcessCancel = true;
                }
            }
            else
                FormCapacitorDetect.IsCapProcessCancel = true;
            if (!FormMonitoringV12._manuelModBit)
                FormCapacitorDetect.IsCapProcessCancel = true;

            if (!FormCapacitorDetect.IsCapProcessCancel)
            {
                // Checked radioButton1 takes the two-measurement path; any other state, including
                // neither button checked, takes the single-measurement path below.
                if (this.radioButton1.Checked)
                {
                    if (MessageBox.Show(lblcount[FormCapacitorDetect.lng, 0], lblcount[FormCapacitorDetect.lng, 1], MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                        FormCapacitorDetect.IsCapProcessCancel = true;
                    if (!FormMonitoringV12._manuelModBit)
                        FormCapacitorDetect.IsCapProcessCancel = true;
                    if (!FormCapacitorDetect.IsCapProcessCancel)
                    {
                        Thread firstMeasureThread = new Thread(new ThreadStart(this._olcumal));
                        FormCapacitorDetect.fazReaktifOlcumleri[0] = 0;
                        FormCapacitorDetect.fazReaktifOlcumleri[1] = 0;
                        FormCapacitorDetect.fazReaktifOlcumleri[2] = 0;
                        this.olcumTamamlandi = false;
                        firstMeasureThread.Start();
                        // Returns when _olcumal closes the dialog after about ten seconds, or
                        // earlier if the dialog is closed first, in which case olcumTamamlandi
                        // stays false.
                        this.OlcumBeklemeForm.ShowDialog();
                        firstMeasureThread.Abort();
                        if (!this.olcumTamamlandi)
                            FormCapacitorDetect.IsCapProcessCancel = true;
                        // The first measurement supplies the three per-phase values unchanged.
                        FormCapacitorDetect.HesapReaktifOlcumleri[0] = FormCapacitorDetect.fazReaktifOlcumleri[0];
                        FormCapacitorDetect.HesapReaktifOlcumleri[1] = FormCapacitorDetect.fazReaktifOlcumleri[1];
                        FormCapacitorDetect.HesapReaktifOlcumleri[2] = FormCapacitorDetect.fazReaktifOlcumleri[2];
                    }

                    // Shown even when the first step was cancelled; the flag stays set, so the
                    // second measurement is then skipped.
                    if (MessageBox.Show(lblmsg1[FormCapacitorDetect.lng, 0], lblmsg1[FormCapacitorDetect.lng, 1], MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                        FormCapacitorDetect.IsCapProcessCancel = true;
                    if (!FormMonitoringV12._manuelModBit)
                        FormCapacitorDetect.IsCapProcessCancel = true;
                    if (!FormCapacitorDetect.IsCapProcessCancel)
                    {
                        Thread secondMeasureThread = new Thread(new ThreadStart(this._olcumal));
                        FormCapacitorDetect.fazReaktifOlcumleri[0] = 0;
                        FormCapacitorDetect.fazReaktifOlcumleri[1] = 0;
                        FormCapacitorDetect.fazReaktifOlcumleri[2] = 0;
                        this.olcumTamamlandi = false;
                        secondMeasureThread.Start();
                        this.OlcumBeklemeForm.ShowDialog();
                        secondMeasureThread.Abort();
                        if (!this.olcumTamamlandi)
                            FormCapacitorDetect.IsCapProcessCancel = true;
                        // The second measurement supplies only the sum of the three phases; for
                        // example, averages 2, 3 and 1 store 6 in index 3.
                        FormCapacitorDetect.HesapReaktifOlcumleri[3] = FormCapacitorDetect.fazReaktifOlcumleri[0] + FormCapacitorDetect.fazReaktifOlcumleri[1] + FormCapacitorDetect.fazReaktifOlcumleri[2];
                    }

                    // Queued on this path whatever the outcome of the measurements, before the
                    // summary dialog.
                    FormMonitoringV12.insertCommand(this.mbpowerselection.Fc6(12293, 0));
                    MessageBox.Show(lblmsg2[FormCapacitorDetect.lng, 0], lblmsg2[FormCapacitorDetect.lng, 1], MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    // Sum of all four stored values; with first averages 10, 12, 11 and a second
                    // total of 6 it is 39, which passes the threshold of 15.
                    double totalReactive = FormCapacitorDetect.HesapReaktifOlcumleri[0] + FormCapacitorDetect.HesapReaktifOlcumleri[1] + FormCapacitorDetect.HesapReaktifOlcumleri[2] + FormCapacitorDetect.HesapReaktifOlcumleri[3];
                    if (totalReactive < 15.0)
                    {
                        // The form is closed here, but the cancel flag set next still routes the
                        // handler through the shared cancel path at the end.
                        if (MessageBox.Show(lblload[FormCapacitorDetect.lng, 0], lblload[FormCapacitorDetect.lng, 1], MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                            this.Close();
                        FormCapacitorDetect.IsCapProcessCancel = true;
                    }
                }
                else
                {
                    if (MessageBox.Show(lblphase[FormCapacitorDetect.lng, 0], lblphase[FormCapacitorDetect.lng, 1], MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                        FormCapacitorDetect.IsCapProcessCancel = true;
                    if (!FormMonitoringV12._manuelModBit)
                        FormCapacitorDetect.IsCapProcessCancel = true;
                    if (!FormCapacitorDetect.IsCapProcessCancel)
                    {
                        Thread measureThread = new Thread(new ThreadStart(this._olcumal));
                        FormCapacitorDetect.fazReaktifOlcumleri[0] = 0;
                        FormCapacitorDetect.fazReaktifOlcumleri[1] = 0;
                        FormCapacitorDetect.fazReaktifOlcumleri[2] = 0;
                        this.olcumTamamlandi = false;
                        measureThread.Start();
                        this.OlcumBeklemeForm.ShowDialog();
                        measureThread.Abort();
                        if (!this.olcumTamamlandi)
                            FormCapacitorDetect.IsCapProcessCancel = true;

                        // Works on a copy so fazReaktifOlcumleri keeps phase order for
                        // FormPowerWindow and the per-phase subtraction below.
                        int[] sorted = new int[3];
                        sorted[0] = FormCapacitorDetect.fazReaktifOlcumleri[0];
                        sorted[1] = FormCapacitorDetect.fazReaktifOlcumleri[1];
                        sorted[2] = FormCapacitorDetect.fazReaktifOlcumleri[2];
                        // Bubble sort of three values into ascending order, so sorted[0] is the
                        // smallest and sorted[2] the largest.
                        for (int pass = 0; pass < sorted.Length - 1; ++pass)
                        {
                            for (int index = 0; index < sorted.Length - 1 - pass; ++index)
                            {
                                if (sorted[index + 1] < sorted[index])
                                {
                                    int swap = sorted[index];
                                    sorted[index] = sorted[index + 1];
                                    sorted[index + 1] = swap;
                                }
                            }
                        }
                        // Spreads of the largest and middle values above the smallest; for
                        // readings 30, 20, 10 these are 20 and 10.
                        int highSpread = sorted[2] - sorted[0];
                        int midSpread = sorted[1] - sorted[0];
                        int total = sorted[0] + sorted[1] + sorted[2];
                        // Also keeps total at 15 or more whenever the ratio below is computed, so
                        // its division never sees zero.
                        if (total < 15)
                        {
                            if (MessageBox.Show(lblload[FormCapacitorDetect.lng, 0], lblload[FormCapacitorDetect.lng, 1], MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                                this.Close();
                            FormCapacitorDetect.IsCapProcessCancel = true;
                        }
                        if (!FormCapacitorDetect.IsCapProcessCancel)
                        {
                            // Integer arithmetic: readings 30, 20, 10 give total 60 and spreads
                            // summing 30, so ((60 - 30) / 10 + 30) * 100 / 60 = 33 * 100 / 60 =
                            // 55.
                            int singlePhaseRatio = ((total - (highSpread + midSpread)) / 10 + highSpread + midSpread) * 100 / total;
                            FormMonitoringV12.insertCommand(this.mbpowerselection.Fc6(12293, 0));
                            if (MessageBox.Show(lblmsg2[FormCapacitorDetect.lng, 0], lblmsg2[FormCapacitorDetect.lng, 1], MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                            {
                                // Receives the computed ratio and the static phase array itself
                                // together with the language row.
                                FormPowerWindow powerWindow = new FormPowerWindow(singlePhaseRatio, FormCapacitorDetect.fazReaktifOlcumleri, FormCapacitorDetect.lng);
                                powerWindow.ShowDialog();
                            }
                            // Takes the remaining percentage of the total as the three-phase
                            // share: total 60 with monofazeoran 55 gives 60 * 45 / 100 = 27,
                            // stored in index 3.
                            int threePhaseShare = total * (100 - FormCapacitorDetect.monofazeoran) / 100;
                            FormCapacitorDetect.HesapReaktifOlcumleri[3] = threePhaseShare;
                            // Split evenly per phase with integer division: 27 / 3 = 9, so phases
                            // read 10, 20, 30 in order store 1, 11 and 21.
                            threePhaseShare /= 3;
                            FormCapacitorDetect.HesapReaktifOlcumleri[0] = FormCapacitorDetect.fazReaktifOlcumleri[0] - threePhaseShare;
                            FormCapacitorDetect.HesapReaktifOlcumleri[1] = FormCapacitorDetect.fazReaktifOlcumleri[1] - threePhaseShare;
                            FormCapacitorDetect.HesapReaktifOlcumleri[2] = FormCapacitorDetect.fazReaktifOlcumleri[2] - threePhaseShare;
                        }
                    }
                }
                if (!FormCapacitorDetect.IsCapProcessCancel)
                {
                    // Reached only when no step cancelled; FormMonitoringV12.curenttansformater is
                    // passed through alongside the four values.
                    FormCapacitorResult resultForm = new FormCapacitorResult(FormCapacitorDetect.HesapReaktifOlcumleri[0], FormCapacitorDetect.HesapReaktifOlcumleri[1], FormCapacitorDetect.HesapReaktifOlcumleri[2], FormCapacitorDetect.HesapReaktifOlcumleri[3], FormMonitoringV12.curenttansformater, FormCapacitorDetect.lng);
                    resultForm.ShowDialog();
                }
            }

            // Single exit for every cancel: shows the cancelled notice, queues the same Fc6(12293,
            // 0) command, clears FormMonitoringV12.kondansator_ogrenmedemi and closes the form.
            if (FormCapacitorDetect.IsCapProcessCancel)
            {
                MessageBox.Show(lblmsg3[FormCapacitorDetect.lng, 0], lblmsg3[FormCapacitorDetect.lng, 1], MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                FormMonitoringV12.insertCommand(this.mbpowerselection.Fc6(12293, 0));
                FormMonitoringV12.kondansator_ogrenmedemi = false;
                this.Close();
                return;
            }
            this.Close();
        }

        /// <summary>
        /// The selection is read directly from Checked in button1_Click, so no state is kept here.
        /// </summary>
        private void radioButton1_CheckedChanged(object d, EventArgs e)
        {
        }

        private void radioButton2_CheckedChanged(object d, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the 1-based position of the lowest set bit, or 0 when none is set; d = 12
        /// (binary 1100) skips bits 0 and 1 and returns 3.
        /// </summary>
        private int nextCapacitor(int d)
        {
            // The zero check is required: with no bit set the loop below would never find one.
            if (d == 0)
                return 0;
            int num = 1;
            for (int index = 1; (d & index) == 0; index <<= 1)
                ++num;
            return num;
        }

        /// <summary>
        /// Worker thread: each pass picks the lowest active capacitor, queues its number with
        /// Fc6(12294, ...) and waits until iscapoff sees it change before picking the next.
        /// </summary>
        private void capSwitchOffManager()
        {

            Thread.CurrentThread.Priority = ThreadPriority.Lowest;
            do
            {
                // Cleared at the top of each pass, so only the manual-mode check in this same pass
                // can end the loop through the flag.
                FormCapacitorDetect.IsCapProcessCancel = false;
                Thread.Sleep(200);
                if (FormMonitoringV12._manuelModBit)
                {
                    FormCapacitorDetect.processCap = this.nextCapacitor((int)FormMonitoringV12.deviceValues[50] & 4095);
                    FormMonitoringV12.insertCommand(this.mbpowerselection.Fc6(12294, (ushort)FormCapacitorDetect.processCap));
                    Thread thread = new Thread(new ParameterizedThreadStart(this.iscapoff));
                    // The watcher runs on its own thread because the Invoke below blocks this
                    // thread until FormDummy is closed.
                    thread.Start(FormCapacitorDetect.processCap);
                    // The dialogs belong to the UI thread, which runs kaybolcakforma's modal loop;
                    // Invoke shows this one there and returns when iscapoff closes it.
                    this.kaybolcakforma.Invoke(new MethodInvoker(delegate
                    {
                        this.kaybolcakforma.Text = Convert.ToString(FormCapacitorDetect.processCap) + ". " + this.msg7[FormCapacitorDetect.lng, 0];
                        // FormDummy's timer1 is started before its modal loop begins.
                        this.form.timer1.Start();
                        this.form.Text = Convert.ToString(FormCapacitorDetect.processCap) + ". " + this.msg7[FormCapacitorDetect.lng, 0];
                        this.form.ShowDialog();
                    }));
                    // Reached after iscapoff has closed FormDummy; the watcher is stopped before
                    // the next pass starts another.
                    thread.Abort();
                }
                else
                    FormCapacitorDetect.IsCapProcessCancel = true;
            }
            while (((int)FormMonitoringV12.deviceValues[50] & 4095) != 0 && !FormCapacitorDetect.IsCapProcessCancel);
            // Closing kaybolcakforma ends its ShowDialog in button1_Click, which then re-checks
            // the bits.
            this.kaybolcakforma.Invoke(new MethodInvoker(this.kaybolcakforma.Close));
        }

        /// <summary>
        /// Polls every 200 ms until nextCapacitor returns something other than capno; with bits
        /// 1100, capno is 3, and once bit 2 clears, 1000 gives 4 and the wait ends.
        /// </summary>
        private void iscapoff(object d)
        {
            FormCapacitorDetect.capno = (int)d;
            Thread.CurrentThread.Priority = ThreadPriority.Lowest;
            do
            {
                Thread.Sleep(200);
            }
            while (this.nextCapacitor((int)FormMonitoringV12.deviceValues[50] & 4095) == FormCapacitorDetect.capno);
            FormCapacitorDetect.capacitoroutStatus = true;
            // Invoke runs Close on the UI thread, which ends the ShowDialog that
            // capSwitchOffManager is blocked on.
            this.kaybolcakforma.Invoke(new MethodInvoker(this.form.Close));
        }

        /// <summary>
        /// Adds ten readings of deviceValues[11], [12] and [13], one second apart, into
        /// fazReaktifOlcumleri and then divides each sum by 10, truncating toward zero, so sums of
        /// 123 become 12.
        /// </summary>
        private void _olcumal()
        {

            Thread.CurrentThread.Priority = ThreadPriority.Lowest;
            for (int index = 0; index < 10; ++index)
            {
                Thread.Sleep(1000);
                FormCapacitorDetect.fazReaktifOlcumleri[0] = FormCapacitorDetect.fazReaktifOlcumleri[0] + (int)FormMonitoringV12.deviceValues[11];
                FormCapacitorDetect.fazReaktifOlcumleri[1] = FormCapacitorDetect.fazReaktifOlcumleri[1] + (int)FormMonitoringV12.deviceValues[12];
                FormCapacitorDetect.fazReaktifOlcumleri[2] = FormCapacitorDetect.fazReaktifOlcumleri[2] + (int)FormMonitoringV12.deviceValues[13];
            }
            // Relies on the caller having zeroed the array; otherwise earlier values would be
            // folded into the average.
            FormCapacitorDetect.fazReaktifOlcumleri[0] = FormCapacitorDetect.fazReaktifOlcumleri[0] / 10;
            FormCapacitorDetect.fazReaktifOlcumleri[1] = FormCapacitorDetect.fazReaktifOlcumleri[1] / 10;
            FormCapacitorDetect.fazReaktifOlcumleri[2] = FormCapacitorDetect.fazReaktifOlcumleri[2] / 10;
            // Set before the dialog is closed, so when button1_Click resumes it sees true and
            // keeps the averages.
            this.olcumTamamlandi = true;
            this.OlcumBeklemeForm.Invoke(new MethodInvoker(this.OlcumBeklemeForm.Close));
        }

        private void Kondansator_tespit_Load(object d, EventArgs e)
        {
        }
    }
}
