/*
 * Turns cumulative meter readings into values relative to the first reading of a period, and
 * derives the inductive and capacitive percentages of active energy, for both the computer meter
 * and the device meter series held in _energyData. The compensation grid handler then shows either
 * those relative series or the raw readings, depending on the relative checkbox and the meter
 * radio buttons, and refreshes the chart-side view. The cost tab handlers rebuild that tab through
 * ClearTabPageCost and FillTabPageCost. Report creation opens a modal selection dialog that
 * communicates back through a fresh _wrapperEnergy. FillRelativeEnergyDataForDay must run before
 * the relative view is shown, because the grid only reads the relative collections.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms.DataVisualization.Charting;
using System.Management;

namespace Norvavan.Tracking
{
    public partial class FormStatisticsEA_2 : Form
    {
        /// <summary>
        /// Fills every relative collection in _energyData from the raw ones, keyed by the same keys
        /// as the import-active series. Each raw collection must contain every key of its meter's
        /// import-active series, or the indexer lookups fail. Each key is added once per call, so
        /// the relative collections must not already hold these keys.
        /// </summary>
        private void FillRelativeEnergyDataForDay()
        {
            {
                // Marks the first entry of each loop, which supplies the baseline readings; it is
                // reset to 0 before the device loop.
                int count = 0;
                // Baselines captured from the first entry. The device loop reuses these same
                // variables, overwriting them with device readings on its own first entry.
                float _computerMeterImportActive = 0f,
                    _computerMeterImportInductive = 0f,
                    _computerMeterImportCapacitive = 0f,
                    _computerMeterExportActive = 0f,
                    _computerMeterExportInductive = 0f,
                    _computerMeterExportCapacitive = 0f;
                #region COMPUTER METER
                // Percentages of reactive energy relative to active energy, recomputed for every
                // key and stored as float.
                double valImportInductiveRate;
                double valImportCapacitiveRate;
                double valExportInductiveRate;
                double valExportCapacitiveRate;

                // Example: first import-active reading 100.0 and inductive 20.0, a later entry
                // with 130.5 and 26.1 gives relative active 30.5, relative inductive 6.1 and an
                // inductive rate of 6.1 / 30.5 * 100 = 20.0.
                foreach (var item in _energyData.dataComputerMeterImportActive)
                {
                    // Only the first enumerated entry sets the baseline, so it always yields
                    // relative values of 0 and rates of 0.
                    if (count == 0)
                    {
                        // All six baselines are taken at the same key, so import and export series
                        // share one starting point.
                        _computerMeterImportActive = item.Value;
                        _computerMeterImportInductive = _energyData.dataComputerMeterImportInductive[item.Key];
                        _computerMeterImportCapacitive = _energyData.dataComputerMeterImportCapacitive[item.Key];

                        _computerMeterExportActive = _energyData.dataComputerMeterExportActive[item.Key];
                        _computerMeterExportInductive = _energyData.dataComputerMeterExportInductive[item.Key];
                        _computerMeterExportCapacitive = _energyData.dataComputerMeterExportCapacitive[item.Key];
                    }
                    //IMPORT
                    _energyData.dataComputerMeterRelativeImportActive.Add(item.Key, (float)Math.Round((item.Value - _computerMeterImportActive), 2));
                    // Differences are computed in float and rounded to two decimals after widening
                    // to double.
                    _energyData.dataComputerMeterRelativeImportInductive.Add(item.Key, (float)Math.Round((_energyData.dataComputerMeterImportInductive[item.Key] - _computerMeterImportInductive), 2));
                    _energyData.dataComputerMeterRelativeImportCapacitive.Add(item.Key, (float)Math.Round((_energyData.dataComputerMeterImportCapacitive[item.Key] - _computerMeterImportCapacitive), 2));

                    // When active energy has not changed since the baseline, the divisor would be
                    // zero, so the rate is set to 0 instead of dividing.
                    valImportInductiveRate = (item.Value - _computerMeterImportActive != 0f) ? Math.Round(((_energyData.dataComputerMeterImportInductive[item.Key] - _computerMeterImportInductive) / (item.Value - _computerMeterImportActive)) * (float)(100), 2) : 0;
                    valImportCapacitiveRate = (item.Value - _computerMeterImportActive != 0f) ? Math.Round(((_energyData.dataComputerMeterImportCapacitive[item.Key] - _computerMeterImportCapacitive) / (item.Value - _computerMeterImportActive)) * (float)(100), 2) : 0;

                    _energyData.dataComputerMeterRelativeImportInductiveRate.Add(item.Key, (float)valImportInductiveRate);
                    _energyData.dataComputerMeterRelativeImportCapacitiveRate.Add(item.Key, (float)valImportCapacitiveRate);
                    //EXPORT
                    _energyData.dataComputerMeterRelativeExportActive.Add(item.Key, (float)Math.Round((_energyData.dataComputerMeterExportActive[item.Key] - _computerMeterExportActive), 2));
                    _energyData.dataComputerMeterRelativeExportInductive.Add(item.Key, (float)Math.Round((_energyData.dataComputerMeterExportInductive[item.Key] - _computerMeterExportInductive), 2));
                    _energyData.dataComputerMeterRelativeExportCapacitive.Add(item.Key, (float)Math.Round((_energyData.dataComputerMeterExportCapacitive[item.Key] - _computerMeterExportCapacitive), 2));

                    // Export rates use export active energy as the divisor, with the same zero
                    // guard as import.
                    valExportInductiveRate = (_energyData.dataComputerMeterExportActive[item.Key] - _computerMeterExportActive != 0f) ? Math.Round(((_energyData.dataComputerMeterExportInductive[item.Key] - _computerMeterExportInductive) / (_energyData.dataComputerMeterExportActive[item.Key] - _computerMeterExportActive)) * (float)(100), 2) : 0;
                    valExportCapacitiveRate = (_energyData.dataComputerMeterExportActive[item.Key] - _computerMeterExportActive != 0f) ? Math.Round(((_energyData.dataComputerMeterExportCapacitive[item.Key] - _computerMeterExportCapacitive) / (_energyData.dataComputerMeterExportActive[item.Key] - _computerMeterExportActive)) * (float)(100), 2) : 0;

                    _energyData.dataComputerMeterRelativeExportInductiveRate.Add(item.Key, (float)valExportInductiveRate);
                    _energyData.dataComputerMeterRelativeExportCapacitiveRate.Add(item.Key, (float)valExportCapacitiveRate);

                    count++;
                }
                #endregion
                // Restarts the first-entry detection so the device meter gets its own baseline.
                count = 0;
                #region DEVICE METER
                // Same calculation as the computer meter loop, reading the device collections and
                // writing the device relative collections.
                foreach (var item in _energyData.dataDeviceMeterImportActive)
                {
                    if (count == 0)
                    {
                        // Overwrites the baselines left over from the computer meter loop with the
                        // first device readings.
                        _computerMeterImportActive = item.Value;
                        _computerMeterImportInductive = _energyData.dataDeviceMeterImportInductive[item.Key];
                        _computerMeterImportCapacitive = _energyData.dataDeviceMeterImportCapacitive[item.Key];

                        _computerMeterExportActive = _energyData.dataDeviceMeterExportActive[item.Key];
                        _computerMeterExportInductive = _energyData.dataDeviceMeterExportInductive[item.Key];
                        _computerMeterExportCapacitive = _energyData.dataDeviceMeterExportCapacitive[item.Key];
                    }
                    //IMPORT
                    _energyData.dataDeviceMeterRelativeImportActive.Add(item.Key, (float)Math.Round((item.Value - _computerMeterImportActive), 2));
                    _energyData.dataDeviceMeterRelativeImportInductive.Add(item.Key, (float)Math.Round((_energyData.dataDeviceMeterImportInductive[item.Key] - _computerMeterImportInductive), 2));
                    _energyData.dataDeviceMeterRelativeImportCapacitive.Add(item.Key, (float)Math.Round((_energyData.dataDeviceMeterImportCapacitive[item.Key] - _computerMeterImportCapacitive), 2));

                    valImportInductiveRate = (item.Value - _computerMeterImportActive != 0f) ? Math.Round(((_energyData.dataDeviceMeterImportInductive[item.Key] - _computerMeterImportInductive) / (item.Value - _computerMeterImportActive)) * (float)(100), 2) : 0;
                    valImportCapacitiveRate = (item.Value - _computerMeterImportActive != 0f) ? Math.Round(((_energyData.dataDeviceMeterImportCapacitive[item.Key] - _computerMeterImportCapacitive) / (item.Value - _computerMeterImportActive)) * (float)(100), 2) : 0;

                    _energyData.dataDeviceMeterRelativeImportInductiveRate.Add(item.Key, (float)valImportInductiveRate);
                    _energyData.dataDeviceMeterRelativeImportCapacitiveRate.Add(item.Key, (float)valImportCapacitiveRate);
                    //EXPORT
                    _energyData.dataDeviceMeterRelativeExportActive.Add(item.Key, (float)Math.Round((_energyData.dataDeviceMeterExportActive[item.Key] - _computerMeterExportActive), 2));
                    _energyData.dataDeviceMeterRelativeExportInductive.Add(item.Key, (float)Math.Round((_energyData.dataDeviceMeterExportInductive[item.Key] - _computerMeterExportInductive), 2));
                    _energyData.dataDeviceMeterRelativeExportCapacitive.Add(item.Key, (float)Math.Round((_energyData.dataDeviceMeterExportCapacitive[item.Key] - _computerMeterExportCapacitive), 2));

                    valExportInductiveRate = (_energyData.dataDeviceMeterExportActive[item.Key] - _computerMeterExportActive != 0f) ? Math.Round(((_energyData.dataDeviceMeterExportInductive[item.Key] - _computerMeterExportInductive) / (_energyData.dataDeviceMeterExportActive[item.Key] - _computerMeterExportActive)) * (float)(100), 2) : 0;
                    valExportCapacitiveRate = (_energyData.dataDeviceMeterExportActive[item.Key] - _computerMeterExportActive != 0f) ? Math.Round(((_energyData.dataDeviceMeterExportCapacitive[item.Key] - _computerMeterExportCapacitive) / (_energyData.dataDeviceMeterExportActive[item.Key] - _computerMeterExportActive)) * (float)(100), 2) : 0;

                    _energyData.dataDeviceMeterRelativeExportInductiveRate.Add(item.Key, (float)valExportInductiveRate);
                    _energyData.dataDeviceMeterRelativeExportCapacitiveRate.Add(item.Key, (float)valExportCapacitiveRate);

                    count++;
                }
                #endregion
            }
        }
        /// <summary>
        /// Maps a month number from 1 to 12 to its localized name through the Language singleton;
        /// any other value returns an empty string.
        /// </summary>
        private string GetMonth(int month)
        {
            {
                int num = month;
                switch (num)
                {
                    case 1:
                        return Language.getInstance().GetString("January");
                    case 2:
                        return Language.getInstance().GetString("February");
                    case 3:
                        return Language.getInstance().GetString("March");
                    case 4:
                        return Language.getInstance().GetString("April");
                    case 5:
                        return Language.getInstance().GetString("May");
                    case 6:
                        return Language.getInstance().GetString("June");
                    case 7:
                        return Language.getInstance().GetString("July");
                    case 8:
                        return Language.getInstance().GetString("August");
                    case 9:
                        return Language.getInstance().GetString("September");
                    case 10:
                        return Language.getInstance().GetString("October");
                    case 11:
                        return Language.getInstance().GetString("November");
                    case 12:
                        return Language.getInstance().GetString("December");
                }
                return "";
            }
        }
        /// <summary>
        /// Rebuilds the compensation grid whenever the relative option changes. The checkbox
        /// chooses relative or raw values and the meter radio buttons choose which series. If
        /// neither meter button is checked, the grid stays empty.
        /// </summary>
        private void checkBoxTotalDerivative_CheckedChanged(object sender, EventArgs e)
        {
            {
                // Rows are cleared first so switching views never mixes rows from two sources.
                this.dataGridViewCompensation.Rows.Clear();
                if (this.checkBoxRelative.Checked)
                {
                    // Device meter is tested before computer meter, so if both were checked the
                    // device series would win.
                    if (this.radioButtonDeviceMeter.Checked)
                    {
                        foreach (var item in this._energyData.dataDeviceMeterRelativeImportActive)
                        {
                            // Column layout used by all four branches: 0 key, 1 to 3 import
                            // active, inductive and capacitive, 4 to 6 export active, inductive
                            // and capacitive. The grid therefore needs at least seven columns.
                            DataGridViewRow newRow = new DataGridViewRow();
                            newRow.CreateCells(this.dataGridViewCompensation);
                            newRow.Cells[0].Value = item.Key;
                            newRow.Cells[1].Value = item.Value;
                            // Every relative series is looked up by the key of the relative
                            // import-active series, which FillRelativeEnergyDataForDay fills with
                            // the same keys.
                            newRow.Cells[2].Value = this._energyData.dataDeviceMeterRelativeImportInductive[item.Key];
                            newRow.Cells[3].Value = this._energyData.dataDeviceMeterRelativeImportCapacitive[item.Key];
                            newRow.Cells[4].Value = this._energyData.dataDeviceMeterRelativeExportActive[item.Key];
                            newRow.Cells[5].Value = this._energyData.dataDeviceMeterRelativeExportInductive[item.Key];
                            newRow.Cells[6].Value = this._energyData.dataDeviceMeterRelativeExportCapacitive[item.Key];
                            this.dataGridViewCompensation.Rows.Add(newRow);
                        }
                    }
                    else if (this.radioButtonComputerMeter.Checked)
                    {
                        foreach (var item in this._energyData.dataComputerMeterRelativeImportActive)
                        {
                            DataGridViewRow newRow2 = new DataGridViewRow();
                            newRow2.CreateCells(this.dataGridViewCompensation);
                            newRow2.Cells[0].Value = item.Key;
                            newRow2.Cells[1].Value = item.Value;
                            newRow2.Cells[2].Value = this._energyData.dataComputerMeterRelativeImportInductive[item.Key];
                            newRow2.Cells[3].Value = this._energyData.dataComputerMeterRelativeImportCapacitive[item.Key];
                            newRow2.Cells[4].Value = this._energyData.dataComputerMeterRelativeExportActive[item.Key];
                            newRow2.Cells[5].Value = this._energyData.dataComputerMeterRelativeExportInductive[item.Key];
                            newRow2.Cells[6].Value = this._energyData.dataComputerMeterRelativeExportCapacitive[item.Key];
                            this.dataGridViewCompensation.Rows.Add(newRow2);
                        }
                    }
                }
                else if (this.radioButtonDeviceMeter.Checked)
                {
                    // Raw readings branch, used when the relative checkbox is off.
                    foreach (var item in this._energyData.dataDeviceMeterImportActive)
                    {
                        DataGridViewRow newRow3 = new DataGridViewRow();
                        newRow3.CreateCells(this.dataGridViewCompensation);
                        newRow3.Cells[0].Value = item.Key;
                        newRow3.Cells[1].Value = item.Value;
                        newRow3.Cells[2].Value = this._energyData.dataDeviceMeterImportInductive[item.Key];
                        newRow3.Cells[3].Value = this._energyData.dataDeviceMeterImportCapacitive[item.Key];
                        newRow3.Cells[4].Value = this._energyData.dataDeviceMeterExportActive[item.Key];
                        newRow3.Cells[5].Value = this._energyData.dataDeviceMeterExportInductive[item.Key];
                        newRow3.Cells[6].Value = this._energyData.dataDeviceMeterExportCapacitive[item.Key];
                        this.dataGridViewCompensation.Rows.Add(newRow3);
                    }
                }
                else if (this.radioButtonComputerMeter.Checked)
                {
                    foreach (var item in this._energyData.dataComputerMeterImportActive)
                    {
                        DataGridViewRow newRow4 = new DataGridViewRow();
                        newRow4.CreateCells(this.dataGridViewCompensation);
                        newRow4.Cells[0].Value = item.Key;
                        newRow4.Cells[1].Value = item.Value;
                        newRow4.Cells[2].Value = this._energyData.dataComputerMeterImportInductive[item.Key];
                        newRow4.Cells[3].Value = this._energyData.dataComputerMeterImportCapacitive[item.Key];
                        newRow4.Cells[4].Value = this._energyData.dataComputerMeterExportActive[item.Key];
                        newRow4.Cells[5].Value = this._energyData.dataComputerMeterExportInductive[item.Key];
                        newRow4.Cells[6].Value = this._energyData.dataComputerMeterExportCapacitive[item.Key];
                        this.dataGridViewCompensation.Rows.Add(newRow4);
                    }
                }
                // Setting Checked to true raises CheckedChanged only when the value actually
                // changes. When the button is already checked, the handler is called directly so
                // the dependent view still refreshes.
                if (this.radioButtonImportActiveInductiveCapacitive.Checked)
                {
                    this.radioButtonActiveInductiveCapacitive_CheckedChanged(null, null);
                }
                else
                {
                    this.radioButtonImportActiveInductiveCapacitive.Checked = true;
                }
            }
        }
        /// <summary>
        /// Splits the width of dataGridViewCost1 among its visible columns, giving column 0 a
        /// double share, and applies the same widths to dataGridViewCost2. Visibility is read from
        /// dataGridViewCost1 only, so dataGridViewCost2 needs at least as many columns.
        /// </summary>
        private void ResizeTabPagePrice()
        {
            {
                // Starts at 1 rather than 0 to reserve the extra share taken by column 0.
                int num_Column = 1;
                for (int i = 0; i < this.dataGridViewCost1.Columns.Count; i++)
                {
                    if (this.dataGridViewCost1.Columns[i].Visible)
                    {
                        num_Column++;
                    }
                }
                // Fixed number of pixels held back from the grid width before dividing.
                int num_Others = 25;
                // Example: width 625 with four visible columns gives num_Column 5 and (625 - 25) /
                // 5 = 120, so column 0 gets 240 and the others 120 each, totalling 600. Integer
                // division drops any remainder. If column 0 is hidden, its reserved share stays
                // unused.
                int num_Column_Width = (this.dataGridViewCost1.Width - num_Others) / num_Column;
                for (int j = 0; j < this.dataGridViewCost1.Columns.Count; j++)
                {
                    if (this.dataGridViewCost1.Columns[j].Visible)
                    {
                        if (j == 0)
                        {
                            this.dataGridViewCost1.Columns[j].Width = num_Column_Width * 2;
                            this.dataGridViewCost2.Columns[j].Width = num_Column_Width * 2;
                        }
                        else
                        {
                            this.dataGridViewCost1.Columns[j].Width = num_Column_Width;
                            this.dataGridViewCost2.Columns[j].Width = num_Column_Width;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Starts report creation: clears the cost tab, shows the selection dialog modally, and
        /// then reads the flags the dialog left on the new wrapper.
        /// </summary>
        private void linkLabelCreateReport5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            {
                this.ClearTabPageCost();
                // A fresh wrapper per click keeps flags from an earlier dialog from leaking into
                // this one.
                this._wrapperEnergy = new WrapperEnergy();
                this._wrapperEnergy.RaporOlustur = false;
                // The dialog receives the device, the wrapper and this form, and reports its
                // outcome through the wrapper's RaporOlustur and Cancel flags.
                FormStatisticsEAReportSelection5 formStatisticsMPReportSelection = new FormStatisticsEAReportSelection5(this._deviceEA, this._wrapperEnergy, this);
                formStatisticsMPReportSelection.ShowDialog();
                // ShowDialog blocks until the dialog closes, so the flags are final here.
                // buttonFaturaOlustur is enabled only when the dialog set RaporOlustur, and the
                // flag is then reset to false.
                if (this._wrapperEnergy.RaporOlustur)
                {
                    this.buttonFaturaOlustur.Enabled = true;
                    this._wrapperEnergy.RaporOlustur = false;
                }
                else
                {
                    this.buttonFaturaOlustur.Enabled = false;
                }
                // Unless the dialog was cancelled, the cost tab is refilled in import mode. The
                // handler is called directly when import is already selected, because re-checking
                // it would raise no event.
                if (!this._wrapperEnergy.Cancel)
                {
                    if (this.radioButtonImport.Checked)
                        this.radioButtonImport_CheckedChanged(null, null);
                    else
                        this.radioButtonImport.Checked = true;
                }
            }
        }
        /// <summary>
        /// CheckedChanged fires on both the button being unchecked and the one being checked, so
        /// the guard lets only the newly checked button rebuild the tab. It fills the cost tab with
        /// argument 0.
        /// </summary>
        private void radioButtonImport_CheckedChanged(object sender, EventArgs e)
        {
            {
                if (this.radioButtonImport.Checked)
                {
                    this.ClearTabPageCost();
                    this.FillTabPageCost(0);
                }
            }
        }
        /// <summary>
        /// Rebuilds the cost tab with argument 3 when export becomes the checked option.
        /// </summary>
        private void radioButtonExport_CheckedChanged(object sender, EventArgs e)
        {
            {
                if (this.radioButtonExport.Checked)
                {
                    this.ClearTabPageCost();
                    this.FillTabPageCost(3);
                }
            }
        }
        /// <summary>
        /// Rebuilds the cost tab with argument 6 when the combined import and export option becomes
        /// checked.
        /// </summary>
        private void radioButtonImportExport_CheckedChanged(object sender, EventArgs e)
        {
            {
                if (this.radioButtonImportExport.Checked)
                {
                    this.ClearTabPageCost();
                    this.FillTabPageCost(6);
                }
            }
        }
    }
}
