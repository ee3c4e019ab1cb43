/*
 * Builds periodic HTML status reports about monitored devices and mails them to configured
 * recipients on a schedule. Each schedule record holds a start time, a next-due time and a period
 * in hours. InitControlNextTime moves overdue due times past the present at startup. CheckNextTime
 * tells a caller whether the email table reports anything for the current time. GenerateEmail
 * assembles the report from per-device alarm, warning and event sections plus a list of
 * unconnected devices, and SendEmail mails it and then advances the schedule. When the EMAIL build
 * setting is 0, the scheduling, generation and sending methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace Norvavan.Tracking
{
    public class EmailController
    {
        /// <summary>
        /// Root for the stylesheet link that heads every report.
        /// </summary>
        private const string _baseUrl = "http://www.vendor.example/";
        /// <summary>
        /// Device icons are referenced as this prefix plus "devices/" plus the device's ImageFile.
        /// </summary>
        private const string _imageUrl = "http://www.vendor.example/td/images/";
        /// <summary>
        /// Shared by the table builders to resolve a device's folder path and full description.
        /// </summary>
        private Utility util;

        public EmailController()
        {
            // Runs before the Utility helper is created, and before any of the database calls made
            // by the methods below.
            Initer.InitSQL();
            util = new Utility();
        }

        /// <summary>
        /// Startup catch-up for the schedules. A schedule that has started and whose NextTime is
        /// now or past gets Period hours added until NextTime lies strictly after now, and is then
        /// saved. For example, NextTime 08:00, Period 6 and now 19:30 step to 14:00 and then 20:00,
        /// and 20:00 is stored.
        /// </summary>
        public void InitControlNextTime()
        {
            // With email compiled out, schedules are left untouched.
            if (CompilerConfig.EMAIL == 0)
                return;

            List<RecordEmail> records = null;
            try
            {
                records = DatabaseDeviceMaster.getInstance().TableEmails.GetAllRecords();
            }
            catch (Exception e)
            {
                // The error text is localized. The process then ends with exit code 0, so the
                // application does not continue without its schedule table.
                MessageBox.Show(Language.getInstance().GetString("msg_database_connection_failed_restart"), Language.getInstance().GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
            if (records == null || records.Count == 0)
                return;

            DateTime now;
            foreach (RecordEmail dbItem in records)
            {
                // Now is read again for each record, so later records are compared against the
                // current clock rather than the loop's start.
                now = DateTime.Now;
                // Both conditions must hold. A schedule whose StartTime is still in the future
                // keeps its NextTime even if that time is already past.
                if (DateTime.Compare(dbItem.StartTime, now) <= 0 && DateTime.Compare(dbItem.NextTime, now) <= 0)
                {
                    // The do-while always takes at least one step and stops only once NextTime is
                    // strictly after now.
                    do
                    {
                        dbItem.NextTime = dbItem.NextTime.AddHours(dbItem.Period);
                    } while (DateTime.Compare(dbItem.NextTime, now) <= 0);
                    // Only records whose time was moved are written back.
                    DatabaseDeviceMaster.getInstance().TableEmails.UpdateRecord(dbItem);
                }
            }
        }

        /// <summary>
        /// The lock serializes calls on the same instance. Returns true when the count is nonzero.
        /// Any error other than a thread abort is logged and yields false, so the caller treats it
        /// as nothing due.
        /// </summary>
        public bool CheckNextTime()
        {
            lock (this)
            {
                bool result = false;
                try
                {
                    int count = DatabaseDeviceMaster.getInstance().TableEmails.GetRecordsCount(DateTime.Now);
                    if (count == 0)
                        result = false;
                    else
                        result = true;
                }
                catch (ThreadAbortException)
                {
                    // Rethrown so an abort keeps propagating instead of being logged as an
                    // ordinary error.
                    throw;
                }
                catch (Exception e)
                {
                    result = false;
                    Logger.getInstance().Error(-1, "EmailController", "checkTime", e.Message);
                }
                return result;
            }
        }

        /// <summary>
        /// Returns null when email is compiled out or the schedule has no linked devices, and
        /// SendEmail treats null as nothing to send. Sections are appended in a fixed order:
        /// header, alarms, warnings (only when Contents is 1), daily events, unconnected devices,
        /// footnotes.
        /// </summary>
        public string GenerateEmail(RecordEmail dbItem)
        {
            string email;
            if (CompilerConfig.EMAIL == 0)
                return null;

            email = "<link href='"+_baseUrl+"FenneVia/httpserver/style.css' rel='stylesheet' type='text/css'>";
            email += "<table width=\"670\" border=\"0\" align=\"center\">";
            email += "<tr><td>";
            email += ProductInfo.NAME + " " + ProductInfo.VERSION + "<br>";
            // Time is written as month/day/year with a 24-hour hour that has no leading zero.
            email += "<tr><td>" + DateTime.Now.ToString("MM/dd/yyyy H:mm:ss") + "<br>";
            email += "<tr><td>" + Language.getInstance().GetString("reporting_service_name") + "<br>";
            // The device list is read after the header is built, so a schedule without devices
            // discards the header and returns null.
            List<RecordEmailDevice> devices = DatabaseDeviceMaster.getInstance().tableEmailDevice.GetRecords(dbItem.RecordId);
            if (devices == null || devices.Count == 0)
                return null;
            email += "<br>";
            email += GenerateAlarmTable(devices);
            email += "<br />";
            // Any Contents value other than 1 leaves the warnings section out.
            if (dbItem.Contents == 1)
            {
                email += GenerateWarningTable(devices);
                email += "<br />";
            }
            email += GenerateEventTable(devices);
            email += "<br />";
            // Unlike the other sections, this one is not limited to the schedule's devices. It is
            // built from every record in the device details table.
            email += GenerateUnConnectedTable();
            email += "</td></tr></table>";
            email += "<br><br />";
            email += GetFootNotes();
            email += "</body></html>";
            return email;
        }

        /// <summary>
        /// For each linked device, the device object is built by id and skipped if that yields
        /// null. Active global alarms and then active phase alarms are listed under one device
        /// header. AlarmFinder turns each active record into zero or more alarms, each of which
        /// renders its own HTML. A device with no active records in either table contributes
        /// nothing.
        /// </summary>
        private string GenerateAlarmTable(List<RecordEmailDevice> devices)
        {
            bool is_first = false;
            string email = "";
            foreach (RecordEmailDevice device in devices)
            {
                // Reset per device, because it records whether this device's header has been
                // written yet.
                is_first = false;
                IDevice item = Builder.CreateDeviceObject(device.DeviceId);
                if (item == null)
                    continue;
                AlarmFinder finder = new AlarmFinder(item);
                List<IRecordGlobalAlarms> records = item.DbDevice.tableGlobalAlarms.GetActiveRecords();
                if (records != null && records.Count != 0)
                {
                    is_first = true;
                    email += "<table width='100%' class='table1'><tr><td colspan=2 width='50%' class='table-header'><img src=\"" + _imageUrl + "devices/" + item.ImageFile + "\" width=\"16\" height=\"16\" align=\"absmiddle\">" +
                        util.FindFullPath(item.Info.rdd1.FolderId) + item.Info.rdd1.Description + "<td colspan=3 align='right' width='50%' class='table-header'>"+Language.getInstance().GetString("active_alarms")+"</td></tr>";
                    email += "<tr>" +
                        "<td class='table-header COLUMN-MAX'>"+Language.getInstance().GetString("Alarm")+"</td>" +
                        "<td class='table-header COLUMN-MAX'>"+Language.getInstance().GetString("start_time")+"</td>" +
                        "<td class='table-header COLUMN-MAX'>"+Language.getInstance().GetString("end_time")+"</td>" +
                        "<td class='table-header COLUMN-MAX'>"+Language.getInstance().GetString("Status")+"</td></tr>";
                    foreach (IRecordGlobalAlarms ol in records)
                    {
                        List<IAlarm> alarms = finder.FindAlarms(ol);
                        if (alarms == null || alarms.Count == 0)
                            continue;
                        foreach (IAlarm alarm in alarms)
                        {
                            email += alarm.ToHtml();
                        }
                    }
                }
                List<IRecordPhaseAlarms> records2 = item.DbDevice.tablePhaseAlarms.GetActiveRecords();
                if (records2 != null && records2.Count != 0)
                {
                    // The header is written here only when the global-alarm pass found no active
                    // records, so it appears exactly once per device.
                    if (!is_first)
                    {
                        email += "<table width='100%' class='table1'><tr><td colspan=2 width='50%' class='table-header'><img src=\"" + _imageUrl + "devices/" + item.ImageFile + "\" width=\"16\" height=\"16\" align=\"absmiddle\">" +
                     util.FindFullPath(item.Info.rdd1.FolderId) + item.Info.rdd1.Description + "<td colspan=3 align='right' width='50%' class='table-header'>" + Language.getInstance().GetString("active_alarms") + "</td></tr>";
                        email += "<tr>" +
                            "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("Alarm") + "</td>" +
                            "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("start_time") + "</td>" +
                            "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("end_time") + "</td>" +
                            "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("Status") + "</td></tr>";
                    }
                    foreach (IRecordPhaseAlarms ol2 in records2)
                    {
                        List<IAlarm> alarms2 = finder.FindAlarms(ol2);
                        if (alarms2 == null || alarms2.Count == 0)
                            continue;
                        foreach (IAlarm alarm2 in alarms2)
                        {
                            email += alarm2.ToHtml();
                        }
                    }
                }
            }
            return email;
        }

        /// <summary>
        /// Only device types 88100 and 88111 are handled, as DeviceV12 and DeviceV18; other types
        /// are skipped. For each handled device the latest energy record is read. A header with a
        /// measurement column and five line columns is emitted, followed by the WarningFinder's
        /// rendering of that record.
        /// </summary>
        private string GenerateWarningTable(List<RecordEmailDevice> devices)
        {
            string email="";
            RecordDeviceDetail0 item0;
            IDevice item = null;
            foreach (RecordEmailDevice device in devices)
            {
                item0 = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(device.DeviceId);
                if (item0 == null)
                    continue;
                item = null;
                if (item0.DeviceType == 88100)
                {
                    item = new DeviceV12(item0.Id);
                }
                else if(item0.DeviceType == 88111)
                {
                    item = new DeviceV18(item0.Id);
                }
                if (item == null)
                    continue;
                WarningFinder finder = new WarningFinder(item);
                IRecordEnergies energy = item.DbDevice.tableEnergies.GetLastRecord();
                // Checked before any HTML is written, so a device without a warning state in its
                // latest energy record gets no empty table.
                if (energy == null || energy.StatusTotal != (int)EnergiesStatus.State.Warning)
                    continue;
                email += "<table width='100%' class='table1'><tr><td align='left' class='table-header COLUMN-MAX' colspan=2><img src=\"" + _imageUrl + "devices/" + item.ImageFile + "\" width=\"16\" height=\"16\" align=\"absmiddle\">" +
                        util.FindFullPath(item.Info.rdd1.FolderId) + item.Info.rdd1.Description + "<td align='right' class='COLUMN-MAX table-header' colspan=10>" + Language.getInstance().GetString("active_warnings") + "</td></tr>";
                email += "<tr>" +
                    "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("measurement") + "</td>" +
                    "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("l1") + "</td>" +
                    "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("l2") + "</td>" +
                    "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("l3") + "</td>" +
                    "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("l1_l2") + "</td>" +
                    "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("l2_l3") + "</td></tr>";

                IWarning warning = finder.FindWarning(energy);
                email += warning.ToHtml();
            }
            return email;
        }

        /// <summary>
        /// Lists today's completed events for devices of type 88503, built as DeviceEA. Two rule
        /// families are handled, 1/2 and 3/4. Each active rule becomes one row with its type
        /// number, a condition text, the event count and the start/end times of its events. Both
        /// families share a single device header.
        /// </summary>
        private string GenerateEventTable(List<RecordEmailDevice> devices)
        {
            string email = "";
            bool is_first = false;
            RecordDeviceDetail0 ccd;
            IDevice device = null;
            DateTime begin, end;
            List<RecordEvent_1_2_RuleEA> rule_records;
            string type, rules, events_count, tbody;
            List<RecordEvent_1_2_EA> event_records;
            RecordEvent_1_2_EA rule;
            DateTime mdt1, mdt3;            
            List<RecordEvent_3_4_RuleEA> rule_records2;
            string type2, rules2, events_count2, tbody2;
            List<RecordEvent_3_4_EA> event_records2;
            RecordEvent_3_4_EA rule2;
            DateTime mdt1_2, mdt4;            

            foreach (RecordEmailDevice item in devices)
            {
                // Reset per device, because it records whether this device's header has been
                // written yet.
                is_first = false;
                ccd = DatabaseDeviceMaster.getInstance().tableDevicesDetails0.GetRecord(item.DeviceId);
                if (ccd == null)
                    continue;
                device = null;
                if (ccd.DeviceType == 88503)
                {
                    device = new DeviceEA(ccd.Id);
                }
                if (device == null)
                    continue;
                begin = DateTime.Now;
                // The window runs from 00:00:01 to 23:59:59 of the current day. Both ends are
                // built from the same date, so the window never spans midnight.
                begin = new DateTime(begin.Year, begin.Month, begin.Day, 0, 0, 1);
                end = new DateTime(begin.Year, begin.Month, begin.Day, 23, 59, 59);
                // The cast relies on the device being a DeviceEA, the only type that reaches this
                // point.
                rule_records = ((DatabaseDeviceEA)device.DbDevice).tableEvent_1_2_Rules.GetAllActiveRecords();
                if (rule_records != null && rule_records.Count != 0)
                {
                    email += "<table width='100%' class='table1'><tr><td align='left' colspan='2' class='table-header COLUMN-MAX'><img src=\"" + _imageUrl + "devices/" + device.ImageFile + "\" width=\"16\" height=\"16\" align=\"absmiddle\">" +
                        util.FindFullPath(device.Info.rdd1.FolderId) + device.Info.rdd1.Description + "<td colspan='10' align='right' class='COLUMN-MAX table-header'>" + Language.getInstance().GetString("daily_events") + "</td></tr>";
                    email += "<tr>" +
                        "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("event_type") + "</td>" +
                        "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("events_count") + "</td>" +
                        "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("conditions") + "</td></tr>";
                    
                    is_first = true;

                    foreach (RecordEvent_1_2_RuleEA rule1 in rule_records)
                    {
                        type = "";
                        rules = "";
                        events_count = "";
                        tbody = "";
                        // The EVENT_1 value is shown when Type matches. Any other Type is shown as
                        // EVENT_2.
                        if (rule1.Type == (int)EventRuleType.EVENT_1)
                        {
                            type = "<td class='table-cell-center1' width='10%'>" + (int)EventRuleType.EVENT_1 + "</td>";
                        }
                        else
                        {
                            type = "<td class='table-cell-center1' width='10%'>" + (int)EventRuleType.EVENT_2 + "</td>";
                        }
                        // The rule is labelled with Type plus one.
                        rules = Language.getInstance().GetString("event") + " " + (rule1.Type + 1) + ": ";
                        rules += Language.getInstance().GetString("U") + "&gt;" + Utility.GetUnitName(rule1.Unit) + "<br>";
                        // The phase line is added only for single-phase rules and is shown
                        // 1-based.
                        if (rule1.Phase != (int)PhaseUnit.PolyPhase)
                        {
                            rules += Language.getInstance().GetString("Phase") + "=" + (rule1.Phase + 1) + "<br>";
                        }
                        rules += "<br>";
                        rules += Language.getInstance().GetString("start_limit") + " " + rule1.Rule1 + Utility.GetUnit2(rule1.Unit) + "<br>";
                        rules += Language.getInstance().GetString("start_duration") + " " + rule1.Rule3 + Language.getInstance().GetString("min_s") + "<br>";
                        rules += Language.getInstance().GetString("end_hysteresis") + " " + rule1.Hysteresis;                        
                        event_records = ((DatabaseDeviceEA)device.DbDevice).tableEvents_1_2_.GetCompleteRecords(rule1.RecordId, begin, end);
                        // A null result gives no row for this rule. An empty list still gives a
                        // row with count 0.
                        if (event_records != null)
                        {
                            events_count = event_records.Count.ToString();
                            tbody = "[";
                            for (int i = 0; i < event_records.Count; i++)
                            {
                                // A new paragraph starts every five entries: index 0 opens one,
                                // and 5, 10 and so on close and reopen unless that index is the
                                // last. With 11 events the breaks fall at 0 and 5 only, so the
                                // second paragraph holds entries 5 through 10.
                                if (i % 5 == 0 )
                                {
                                    if(i==0)
                                        tbody += "<p>";
                                    else if(i!=event_records.Count-1)
                                        tbody += "</p><p>";
                                }
                                rule = event_records[i];
                                // Start and end times are fetched from the measurement table by
                                // the event's M1Id and M3Id.
                                mdt1 = ((DatabaseDeviceEA)device.DbDevice).tableMeasuremnets.GetTime(rule.M1Id);
                                mdt3 = ((DatabaseDeviceEA)device.DbDevice).tableMeasuremnets.GetTime(rule.M3Id);
                                // An event's times are listed only when both fall in the same year
                                // and month as the window. The count shown still includes every
                                // returned event.
                                if (begin.Year == mdt1.Year && begin.Year == mdt3.Year && begin.Month == mdt1.Month && begin.Month == mdt3.Month)
                                {
                                    tbody += mdt1.ToString("yyyy-MM-dd HH:mm") + "/" + mdt3.ToString("yyyy-MM-dd HH:mm") + "<br>";
                                }
                            }
                            tbody += "</p>";
                            email += "<tr>" + type + "</td><td class='table-cell-center1' width='10%'>" + rules + "</td><td class='table-cell-center1' width='10%'>" + events_count + "</td><td class='table-cell-center1' width='10%'>" + tbody + "</td></tr>";
                            
                        }
                    }
                }

                // Second rule family, built the same way as the first. Its device header is
                // written only when the first family produced none.
                rule_records2 = ((DatabaseDeviceEA)device.DbDevice).tableEvent_3_4_Rules.GetAllActiveRecords();
                if (rule_records2 != null && rule_records2.Count != 0)
                {
                    if (!is_first)
                    {
                        email += "<table width='100%' class='table1'><tr><td align='left' colspan=2 class='table-header COLUMN-MAX'><img src=\"" + _imageUrl + "devices/" + device.ImageFile + "\" width=\"16\" height=\"16\" align=\"absmiddle\">" +
                        util.FindFullPath(device.Info.rdd1.FolderId) + device.Info.rdd1.Description + "<td align='right' colspan=10 class='COLUMN-MAX table-header'>" + Language.getInstance().GetString("daily_events") + "</td></tr>";
                        email += "<tr>" +
                            "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("event_type") + "</td>" +
                            "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("events_count") + "</td>" +
                            "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("conditions") + "</td></tr>";

                    }
                    foreach (RecordEvent_3_4_RuleEA rule3 in rule_records2)
                    {
                        type2 = "";
                        rules2 = "";
                        events_count2 = "";
                        tbody2 = "";
                        if (rule3.Type == (int)EventRuleType.EVENT_3)
                        {
                            type2 = "<td class='table-cell-center1' width='10%'>" + (int)EventRuleType.EVENT_3 + "</td>";
                        }
                        else
                        {
                            type2 = "<td class='table-cell-center1' width='10%'>" + (int)EventRuleType.EVENT_4 + "</td>";
                        }
                        // This family's label ends with a line break instead of a colon and space.
                        rules2 = Language.getInstance().GetString("event") + " " + (rule3.Type + 1) + ":<br>";
                        rules2 += Language.getInstance().GetString("U") + "&gt;" + Utility.GetUnitName(rule3.Unit) + "<br>";
                        if (rule3.Phase != (int)PhaseUnit.PolyPhase)
                        {
                            rules2 += Language.getInstance().GetString("Phase") + "=" + (rule3.Phase + 1) + "<br>";
                        }
                        rules2 += "<br>";
                        rules2 += Language.getInstance().GetString("start_limit") + " " + rule3.Rule1 + Utility.GetUnit2(rule3.Unit) + "<br>";
                        // Rule4 is shown on a second limit line after Rule1, with the same unit.
                        rules2 += Language.getInstance().GetString("start_limit") + " " + rule3.Rule4 + Utility.GetUnit2(rule3.Unit) + "<br>";
                        rules2 += Language.getInstance().GetString("start_duration") + " ";
                        // A Rule5 equal to LIMIT_1 inserts the text "exceeded"; any other value
                        // inserts "stays_above".
                        rules2 += (rule3.Rule5 == (int)EventRuleRule5.LIMIT_1 ? "exceeded" : "stays_above");
                        rules2 += " " + rule3.Rule3 + Language.getInstance().GetString("min_s") + "<br>";
                        rules2 += Language.getInstance().GetString("end_hysteresis") + " " + rule3.Hysteresis;
                        event_records2 = ((DatabaseDeviceEA)device.DbDevice).tableEvents_3_4_.GetCompleteRecords(rule3.RecordId, begin, end);
                        if (event_records2 != null)
                        {
                            events_count2 = event_records2.Count.ToString();
                            tbody2 = "[";
                            for (int i = 0; i < event_records2.Count; i++)
                            {
                                if (i % 5 == 0)
                                {
                                    if(i==0)
                                        tbody2 += "<p>";
                                    else if(i!=event_records2.Count-1)
                                        tbody2 += "</p><p>";
                                }
                                rule2 = event_records2[i];
                                mdt1_2 = ((DatabaseDeviceEA)device.DbDevice).tableMeasuremnets.GetTime(rule2.M1Id);
                                // For this family the end time comes from M4Id rather than M3Id.
                                mdt4 = ((DatabaseDeviceEA)device.DbDevice).tableMeasuremnets.GetTime(rule2.M4Id);

                                // Same year-and-month filter as the first family.
                                if (begin.Year == mdt1_2.Year && begin.Year == mdt4.Year && begin.Month == mdt1_2.Month && begin.Month == mdt4.Month)
                                {
                                    tbody2 += mdt1_2.ToString("yyyy-MM-dd HH:mm") + "/" + mdt4.ToString("yyyy-MM-dd HH:mm") + "<br>";
                                }
                            }
                            tbody2 += "</p>";
                            email += "<tr>" + type2 + "</td><td class='table-cell-center1' width='10%'>" + rules2 + "</td><td class='table-cell-center1' width='10%'>" + events_count2 + "</td><td class='table-cell-center1' width='10%'>" + tbody2 + "</td></tr>";
                        }
                    }
                }
            }
            return email;
        }

        /// <summary>
        /// Returns an empty string only when the details list is null. Otherwise the header is
        /// always written, even if no device qualifies. A device is listed when the minutes since
        /// its last successful access reach three times its Interval, so Interval is treated as
        /// minutes. For example, Interval 5 with a last access 16 minutes ago gives 16 ≥ 15 and is
        /// listed, while 14 minutes is not.
        /// </summary>
        private string GenerateUnConnectedTable()
        {
            string email = "";
            string cimage = "";;           

            List<RecordDeviceDetail2> records = DatabaseDeviceMaster.getInstance().tableDevicesDetails2.GetAllRecords();
            if (records == null)
                return email;
            email = email + "<table width='100%' class='table1'><tr><td width='50%' class='table-cell-left1'>";            
            email = email + Language.getInstance().GetString("unconnected_devices");
            email = email + "<td width='50%' class='COLUMN-MAX table-cell-right1'></td></tr>";
            email = email + "<tr>" +
                "<td class='table-header COLUMN-MAX'>" + Language.getInstance().GetString("Device") + "</td>" +
                "<td class='table-cell-center1'>" + Language.getInstance().GetString("last_communication") + "</td></tr>";

            double d;
            foreach (RecordDeviceDetail2 item in records)
            {           
                d = DateTime.Now.Subtract(item.LastSuccessAccess).TotalMinutes;
                if (d >= 3 * item.Interval)
                {
                    email = email + "<tr><td width='50%' class='table-cell-left1'><img src=\"" + _imageUrl + "devices/" + cimage + "\" align='absmiddle'>" +
                        util.FindFullDescriptionDevice(item.DeviceId) + "</td><td class='table-cell-center1'>" + item.LastSuccessAccess + "</td></tr>";
                }
            }
            return email;
        }

        /// <summary>
        /// Fixed footer holding three localized notices, laid out at the same 670 width as the main
        /// report table.
        /// </summary>
        private string GetFootNotes()
        {
            string email = "";            
            email += "<table align='center' id='infomsg' width='670' border='0' style='border-top: #CCCCCC 0px solid;'>";
            email += "<tr><td><br>" + Language.getInstance().GetString("email_automatically_generated") + "<br /><br />";
            email += Language.getInstance().GetString("norvavan_not_guarantee_accuracy") + "<br /><br />";
            email += Language.getInstance().GetString("norvavan_not_liable_for_damages") + "</td></tr></table>";
            return email;
        }

        /// <summary>
        /// Does nothing when email is compiled out or the body is null, and in those cases the
        /// schedule is not advanced. Otherwise it loads the sender and recipient records and sends
        /// an HTML message with the sender's SMTP server, port, credentials and SSL flag. Any
        /// failure other than a thread abort is only logged. SetNextTime runs afterwards in either
        /// case, so a failed send still moves the schedule on to the next period.
        /// </summary>
        public void SendEmail(RecordEmail dbItem, string email)
        {
            if (CompilerConfig.EMAIL == 0)
                return;

            if (email == null)
                return;
            try
            {
                RecordEmailFrom dbItem2 = DatabaseDeviceMaster.getInstance().TableEmailsFrom.GetRecord(dbItem.EmailFromId);
                RecordEmailTo dbItem3 = DatabaseDeviceMaster.getInstance().TableEmailsTo.GetRecord(dbItem.EmailToId);

                MailMessage msg = new MailMessage();
                // The sender's Email field may hold two parts separated by '*'. The part before it
                // becomes the From address and the part after it the SMTP user name. "x*y" gives
                // From "x" and user "y"; without '*' both use the whole value.
                msg.From = new MailAddress(returnmail(dbItem2.Email));
                msg.To.Add(new MailAddress(dbItem3.Email));
                msg.Subject = "reporting_service_name";
                msg.IsBodyHtml = true;
                msg.Body = email;
                SmtpClient smtp = new SmtpClient(dbItem2.SmtpServer);
                smtp.Port = dbItem2.SmtpPort;
                // The password is taken from the sender record's ClearPassword.
                smtp.Credentials = new NetworkCredential(returnsmtpusername(dbItem2.Email), dbItem2.ClearPassword);
                smtp.EnableSsl = dbItem2.Ssl;
                smtp.Send(msg);
                
            }
            catch (ThreadAbortException ex)
            {
                // Rethrown so an abort is not swallowed by the general handler below.
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "EmailController", "sendEmail", ex.Message);
            }
            // Placed outside the try, so it runs after both a successful send and a logged
            // failure.
            SetNextTime(dbItem);
        }

        /// <summary>
        /// Returns the text before the first '*', so "a*b*c" gives "a". Text without '*' is
        /// returned unchanged.
        /// </summary>
        private string returnmail(string item)
        {
            if (item.Contains("*"))
            {
                item = item.Substring(0, item.IndexOf("*"));
            }
            return item;
        }

        /// <summary>
        /// Returns everything after the first '*', so "a*b*c" gives "b*c". Text without '*' is
        /// returned unchanged.
        /// </summary>
        private string returnsmtpusername(string item)
        {
            if (item.Contains("*"))
            {
                item = item.Substring(item.IndexOf("*") + 1);
            }
            return item;
        }

        /// <summary>
        /// When NextTime is already in the future, nothing changes and nothing is written.
        /// Otherwise Period hours are added until NextTime is strictly after now: NextTime 10:00
        /// with Period 24 and now 10:05 becomes 10:00 the next day. Unlike InitControlNextTime,
        /// StartTime is ignored, and a failed save is only logged rather than ending the process.
        /// </summary>
        private void SetNextTime(RecordEmail dbItem)
        {
            DateTime now = DateTime.Now;
            if (DateTime.Compare(dbItem.NextTime, now) > 0)
                return;
            do
            {
                dbItem.NextTime = dbItem.NextTime.AddHours(dbItem.Period);
            } while (DateTime.Compare(dbItem.NextTime, now) <= 0);

            try
            {
                DatabaseDeviceMaster.getInstance().TableEmails.UpdateRecord(dbItem);                
            }
            catch (ThreadAbortException ex)
            {
                // Rethrown so an abort is not swallowed by the general handler below.
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.getInstance().Error(-1, "EmailController", "setNextTime", ex.Message);
            }
        }
    }
}
