/*
 * Saves application settings from four settings holders to a plain text file in the startup
 * folder, with one "Key value" line per setting, and loads them back. SetSettings first calls
 * Create when the file is missing, which seeds the file from whatever the holders hold in memory,
 * and then reads each line back into the same holders. Update rewrites the file from current
 * values by deleting it and then creating it. Every failure while writing or reading is logged,
 * shown to the user in a message box, and ends the process.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    static class SettingFile
    {
        static SettingFile()
        {
            _util = new Utility();
        }
        /// <summary>
        /// Only Delete uses this name. Exist, Create and SetSettings all work on fileName_V_1_0_0.
        /// </summary>
        private const string fileName = "Settings";
        private const string fileName_V_1_0_0 = "setting";
        private static Utility _util;
        /// <summary>
        /// Checks only for the file that Create writes and SetSettings reads.
        /// </summary>
        public static bool Exist()
        {
            return File.Exists(Application.StartupPath + "\\" + fileName_V_1_0_0);
        }

        /// <summary>
        /// Does nothing when the file already exists, so anyone who wants fresh contents must
        /// delete the file first, as Update does. Each value is written with its default ToString
        /// form, followed by one space after the key. SetSettings matches lines by key, so the
        /// order of lines here does not matter to the reader.
        /// </summary>
        private static void Create()
        {
            if (!Exist())
            {
                StreamWriter streamWriter = null;
                try
                {
                    // FileMode.Create would replace an existing file, but the Exist check above
                    // means it only runs when no file is there.
                    streamWriter = new StreamWriter(new FileStream(Application.StartupPath + "\\" + fileName_V_1_0_0, FileMode.Create, FileAccess.Write));
                    streamWriter.WriteLine("Server " + SettingDatabase.getInstance().Server);
                    streamWriter.WriteLine("WindowsAuthentication " + SettingDatabase.getInstance().WindowsAuthentication);
                    streamWriter.WriteLine("User " + SettingDatabase.getInstance().User);
                    // The password is stored encrypted. SetSettings passes the stored text to
                    // Utility.Decrypt to get it back.
                    streamWriter.WriteLine("Password " + Utility.Encrypt(SettingDatabase.getInstance().Password));
                    streamWriter.WriteLine("ShowInfoToolTips " + SettingAppearance.getInstance().ShowInfoToolTips);
                    // Each column name is followed by a space. Columns A and B give
                    // "SelectedColumns A B ", and the trailing space produces an empty token that
                    // the reader skips.
                    string line = "SelectedColumns ";
                    foreach (string column in SettingAppearance.getInstance().SelectedColumns)
                    {
                        line += column + " ";
                    }
                    streamWriter.WriteLine(line);
                    streamWriter.WriteLine("Interval " + SettingAppearance.getInstance().Interval);
                    streamWriter.WriteLine("StartDay " + SettingAppearance.getInstance().StartDay);
                    streamWriter.WriteLine("ShowObjectExplorer " + SettingAppearance.getInstance().ShowObjectExplorer);
                    streamWriter.WriteLine("DeviceListCount " + SettingAppearance.getInstance().DeviceListCount);
                    streamWriter.WriteLine("Language " + SettingLanguage.Language);
                    streamWriter.WriteLine("InstantMaxThreadCount " + SettingAdvanced.getInstance().InstantMaxThreadCount);
                    streamWriter.WriteLine("NormalMaxThreadCount " + SettingAdvanced.getInstance().NormalMaxThreadCount);
                    streamWriter.WriteLine("ScreenRefreshPeriod " + SettingAdvanced.getInstance().ScreenRefreshPeriod);
                    streamWriter.WriteLine("EventNotification " + SettingAppearance.getInstance().EventNotification);
                    streamWriter.WriteLine("EventSound " + SettingAppearance.getInstance().EventSound);
                    streamWriter.WriteLine("AlarmNotification " + SettingAppearance.getInstance().AlarmNotification);
                    streamWriter.WriteLine("AlarmSound " + SettingAppearance.getInstance().AlarmSound);
                    streamWriter.WriteLine("LastDayCoefficient " + SettingAppearance.getInstance().LastDayCoefficient);
                    streamWriter.WriteLine("LastNightCoefficient " + SettingAppearance.getInstance().LastNightCoefficient);
                    streamWriter.WriteLine("LastPuantCoefficient " + SettingAppearance.getInstance().LastPuantCoefficient);
                    streamWriter.WriteLine("LastSingleDayCoefficient " + SettingAppearance.getInstance().LastSingleDayCoefficient);
                    streamWriter.WriteLine("DefaultDayCoefficient " + SettingAppearance.getInstance().DefaultDayCoefficient);
                    streamWriter.WriteLine("DefaultNightCoefficient " + SettingAppearance.getInstance().DefaultNightCoefficient);
                    streamWriter.WriteLine("DefaultPuantCoefficient " + SettingAppearance.getInstance().DefaultPuantCoefficient);
                    streamWriter.WriteLine("DefaultSingleDayCoefficient " + SettingAppearance.getInstance().DefaultSingleDayCoefficient);
                    streamWriter.WriteLine("PenaltyControlNotification " + SettingAppearance.getInstance().PenaltyControlNotification);
                    streamWriter.WriteLine("DefaultInductivePenaltyLimit " + SettingAppearance.getInstance().DefaultInductivePenaltyLimit);
                    streamWriter.WriteLine("DefaultCapacitivePenaltyLimit " + SettingAppearance.getInstance().DefaultCapacitivePenaltyLimit);
                    streamWriter.WriteLine("DefaultInductivePenaltyPrice " + SettingAppearance.getInstance().DefaultInductivePenaltyPrice);
                    streamWriter.WriteLine("DefaultCapacitivePenaltyPrice " + SettingAppearance.getInstance().DefaultCapacitivePenaltyPrice);
                    streamWriter.WriteLine("DefaultEnergyFund " + SettingAppearance.getInstance().DefaultEnergyFund);
                    streamWriter.WriteLine("DefaultTrtPayment " + SettingAppearance.getInstance().DefaultTrtPayment);
                    streamWriter.WriteLine("DefaultElectricityConsTax " + SettingAppearance.getInstance().DefaultElectricityConsTax);
                    streamWriter.WriteLine("DefaultVat " + SettingAppearance.getInstance().DefaultVat);
                    // These keys contain non-ASCII letters. The switch in SetSettings compares
                    // them character for character, so each key written here must stay identical
                    // to its case label there.
                    streamWriter.WriteLine("DefaultDagıtımBed " + SettingAppearance.getInstance().DefaultDagitimBed);
                    streamWriter.WriteLine("DefaultİsldSbd " + SettingAppearance.getInstance().DefaultIleSisKuBd);
                    streamWriter.WriteLine("DefaultPsgSyBd " + SettingAppearance.getInstance().DefaultPsgSayOkuBd);
                    streamWriter.WriteLine("DefaultPerSthız " + SettingAppearance.getInstance().DefaultPerSatHiz);
                    streamWriter.WriteLine("DefaultıkBed " + SettingAppearance.getInstance().DefaultKkBed);
                    streamWriter.WriteLine("DefaultgcTutrBed " + SettingAppearance.getInstance().DefaultGucTutariBed);
                }
                catch (Exception ex)
                {
                    Logger.getInstance().FatalError(-1, "SettingFile.Create", "IO Exception ", ex.Message);
                    MessageBox.Show(Language.getInstance().GetString("ioException1"), Language.getInstance().GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Environment.Exit(0);
                }
                finally
                {
                    // The writer is null when the FileStream or StreamWriter constructor threw.
                    // Closing it flushes the buffered lines to disk.
                    if (streamWriter != null)
                    {
                        streamWriter.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Removes both file names if they are present. A missing file is skipped, not treated as
        /// an error.
        /// </summary>
        public static void Delete()
        {
            if (File.Exists(Application.StartupPath + "\\" + fileName))
            {
                File.Delete(Application.StartupPath + "\\" + fileName);
            }
            if (File.Exists(Application.StartupPath + "\\" + fileName_V_1_0_0))
            {
                File.Delete(Application.StartupPath + "\\" + fileName_V_1_0_0);
            }
        }

        /// <summary>
        /// The Delete must come first. Create writes nothing when Exist is true, so without the
        /// Delete, Update would keep the old contents.
        /// </summary>
        public static void Update()
        {
            Delete();
            Create();
        }

        /// <summary>
        /// Each line is split on single spaces and handled by its first token. Unknown keys and
        /// empty lines match no case and are ignored. When a key appears twice, the later line
        /// wins. A known key with no value makes words[1] throw, which goes to the catch and ends
        /// the process.
        /// </summary>
        public static void SetSettings()
        {
            if (!Exist())
            {
                // On first run this saves the current in-memory values, so the read below loads
                // them straight back.
                Create();
            }
            FileStream fileOpenStream = null;
            StreamReader fileReadStream = null;
            try
            {
                fileOpenStream = new FileStream(Application.StartupPath + "\\" + fileName_V_1_0_0, FileMode.Open, FileAccess.Read);
                fileReadStream = new StreamReader(fileOpenStream);
                string line;
                while ((line = fileReadStream.ReadLine()) != null)
                {
                    string[] words = line.Split(' ');
                    switch (words[0])
                    {
                        case "Server":
                            SettingDatabase.getInstance().Server = words[1];
                            break;
                        case "WindowsAuthentication":
                            // Only the exact text "True", which is what bool.ToString writes,
                            // gives true. Any other text, including "true", gives false.
                            if (words[1] == "True")
                            {
                                SettingDatabase.getInstance().WindowsAuthentication = true;
                            }
                            else
                            {
                                SettingDatabase.getInstance().WindowsAuthentication = false;
                            }
                            break;
                        case "User":
                            SettingDatabase.getInstance().User = words[1];
                            break;
                        case "Password":

                            // Reverses the Utility.Encrypt applied in Create.
                            SettingDatabase.getInstance().Password = Utility.Decrypt(words[1]);
                            break;
                        case "ShowInfoToolTips":
                            // Exact, case-sensitive match, the same as for WindowsAuthentication.
                            SettingAppearance.getInstance().ShowInfoToolTips = words[1] == "True" ? true : false;
                            break;
                        case "SelectedColumns":
                            // The in-memory list is cleared first, so the file's list replaces it
                            // rather than adding to it. A second SelectedColumns line would
                            // replace the first.
                            SettingAppearance.getInstance().SelectedColumns.Clear();
                            for (int i = 1; i < words.Length; i++)
                            {
                                // Skips the empty tokens left by the trailing space that Create
                                // writes, and by any doubled spaces.
                                if (words[i] != "")
                                {
                                    SettingAppearance.getInstance().SelectedColumns.Add(words[i]);
                                }
                            }
                            break;
                        case "Interval":
                            // Kept as raw text with no parsing, so any value is accepted here.
                            SettingAppearance.getInstance().Interval = words[1];
                            break;
                        case "StartDay":
                            // int.Parse throws on non-numeric text, which reaches the catch and
                            // ends the process. The same holds for the other int, float, double
                            // and decimal settings below.
                            SettingAppearance.getInstance().StartDay = int.Parse(words[1]);
                            break;
                        case "ShowObjectExplorer":
                            if (words[1] == "True")
                            {
                                SettingAppearance.getInstance().ShowObjectExplorer = true;
                            }
                            else
                            {
                                SettingAppearance.getInstance().ShowObjectExplorer = false;
                            }
                            break;
                        case "DeviceListCount":
                            SettingAppearance.getInstance().DeviceListCount = int.Parse(words[1]);
                            break;
                        case "Language":
                            // The stored language value has to be integer text for this parse to
                            // succeed.
                            SettingLanguage.Language = int.Parse(words[1]);
                            break;
                        case "InstantMaxThreadCount":
                            SettingAdvanced.getInstance().InstantMaxThreadCount = int.Parse(words[1]);
                            break;
                        case "NormalMaxThreadCount":
                            SettingAdvanced.getInstance().NormalMaxThreadCount = int.Parse(words[1]);
                            break;
                        case "ScreenRefreshPeriod":
                            SettingAdvanced.getInstance().ScreenRefreshPeriod = int.Parse(words[1]);
                            break;
                        case "EventNotification":
                            // Unlike the flags above, this comparison trims and ignores case, so
                            // "TRUE" or "true" also give true.
                            SettingAppearance.getInstance().EventNotification = words[1].Trim().ToLower() == "true" ? true : false;
                            break;
                        case "EventSound":
                            SettingAppearance.getInstance().EventSound = words[1].Trim().ToLower() == "true" ? true : false;
                            break;
                        case "AlarmNotification":
                            SettingAppearance.getInstance().AlarmNotification = words[1].Trim().ToLower() == "true" ? true : false;
                            break;
                        case "AlarmSound":
                            SettingAppearance.getInstance().AlarmSound = words[1].Trim().ToLower() == "true" ? true : false;
                            break;
                        case "LastDayCoefficient":
                            // Parsed as a double, then narrowed to float. Parsing uses the current
                            // culture, as ToString did when writing, so a value written as "1,5"
                            // under a comma-decimal culture reads back as 1.5 only under a culture
                            // that uses the same separator.
                            SettingAppearance.getInstance().LastDayCoefficient = (float)double.Parse(words[1]);
                            break;
                        case "LastNightCoefficient":
                            SettingAppearance.getInstance().LastNightCoefficient = (float)double.Parse(words[1]);
                            break;
                        case "LastPuantCoefficient":
                            SettingAppearance.getInstance().LastPuantCoefficient = (float)double.Parse(words[1]);
                            break;
                        case "LastSingleDayCoefficient":
                            SettingAppearance.getInstance().LastSingleDayCoefficient = (float)double.Parse(words[1]);
                            break;
                        case "DefaultDayCoefficient":
                            SettingAppearance.getInstance().DefaultDayCoefficient = (float)double.Parse(words[1]);
                            break;
                        case "DefaultNightCoefficient":
                            SettingAppearance.getInstance().DefaultNightCoefficient = (float)double.Parse(words[1]);
                            break;
                        case "DefaultPuantCoefficient":
                            SettingAppearance.getInstance().DefaultPuantCoefficient = (float)double.Parse(words[1]);
                            break;
                        case "DefaultSingleDayCoefficient":
                            SettingAppearance.getInstance().DefaultSingleDayCoefficient = (float)double.Parse(words[1]);
                            break;
                        case "PenaltyControlNotification":
                            SettingAppearance.getInstance().PenaltyControlNotification = words[1].Trim().ToLower() == "true" ? true : false;
                            break;
                        case "DefaultInductivePenaltyLimit":
                            // The penalty limits are parsed as decimal, while the penalty prices
                            // below are parsed straight to float.
                            SettingAppearance.getInstance().DefaultInductivePenaltyLimit = decimal.Parse(words[1]);
                            break;
                        case "DefaultCapacitivePenaltyLimit":
                            SettingAppearance.getInstance().DefaultCapacitivePenaltyLimit = decimal.Parse(words[1]);
                            break;
                        case "DefaultInductivePenaltyPrice":
                            SettingAppearance.getInstance().DefaultInductivePenaltyPrice = float.Parse(words[1]);
                            break;
                        case "DefaultCapacitivePenaltyPrice":
                            SettingAppearance.getInstance().DefaultCapacitivePenaltyPrice = float.Parse(words[1]);
                            break;
                        case "DefaultEnergyFund":
                            // The fund, payment, tax and VAT values are parsed as decimal and hold
                            // the exact text written by Create.
                            SettingAppearance.getInstance().DefaultEnergyFund = decimal.Parse(words[1]);
                            break;
                        case "DefaultTrtPayment":
                            SettingAppearance.getInstance().DefaultTrtPayment = decimal.Parse(words[1]);
                            break;
                        case "DefaultElectricityConsTax":
                            SettingAppearance.getInstance().DefaultElectricityConsTax = decimal.Parse(words[1]);
                            break;
                        case "DefaultVat":
                            SettingAppearance.getInstance().DefaultVat = decimal.Parse(words[1]);
                            break;
                        case "DefaultDagıtımBed":
                            // These keys have non-ASCII letters and must match the ones Create
                            // writes exactly.
                            SettingAppearance.getInstance().DefaultDagitimBed = (float)double.Parse(words[1]);
                            break;
                        case "DefaultİsldSbd":
                            SettingAppearance.getInstance().DefaultIleSisKuBd = (float)double.Parse(words[1]);
                            break;
                        case "DefaultPsgSyBd":
                            SettingAppearance.getInstance().DefaultPsgSayOkuBd = (float)double.Parse(words[1]);
                            break;
                        case "DefaultPerSthız":
                            SettingAppearance.getInstance().DefaultPerSatHiz = (float)double.Parse(words[1]);
                            break;
                        case "DefaultıkBed":
                            SettingAppearance.getInstance().DefaultKkBed = (float)double.Parse(words[1]);
                            break;
                        case "DefaultgcTutrBed":
                            SettingAppearance.getInstance().DefaultGucTutariBed = (float)double.Parse(words[1]);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().FatalError(-1, "SettingPath.SetPaths", "IO Exception ", ex.Message);
                MessageBox.Show(Language.getInstance().GetString("ioException2"), Language.getInstance().GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
            finally
            {
                // The reader is closed first. Closing fileOpenStream as well covers the case where
                // the FileStream opened but the StreamReader constructor threw, leaving the reader
                // null.
                if (fileReadStream != null)
                {
                    fileReadStream.Close();
                }

                if (fileOpenStream != null)
                {
                    fileOpenStream.Close();
                }
            }
        }
    }
}
