using System;
using System.Collections.Generic;

namespace Norvavan.Tracking
{
    /// <summary>
    /// Lets the user pick a sender account (TableEmailsFrom) and sets _RecordEmailFrom of the calling e-mail form.
    /// </summary>
    public class FormPerson2Select : FormPerson1Select
    {
        public FormPerson2Select(IFormEmail fe)
            : base(fe)
        {
        }

        protected override List<object[]> Rows()
        {
            List<object[]> rows = new List<object[]>();
            foreach (RecordEmailFrom rec in dbDeviceMaster.TableEmailsFrom.GetAllRecords() ?? new List<RecordEmailFrom>())
            {
                rows.Add(new Object[] { rec.RecordId.ToString(), rec.Name, rec.Surname, rec.Email, rec.SmtpServer + ":" + rec.SmtpPort });
            }
            return rows;
        }

        protected override bool Select(int recordId)
        {
            RecordEmailFrom record = dbDeviceMaster.TableEmailsFrom.GetRecord(recordId);
            if (record == null) return false;
            formEmail._RecordEmailFrom = record;
            return true;
        }

        protected override string TitleKey { get { return "persons2"; } }
        protected override string DetailHeader { get { return "SMTP"; } }
    }
}
