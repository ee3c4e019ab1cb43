/*
 * Holds one email contact with its record id. It is built either from a database row or from four
 * strings for an entry not yet stored.
 */
using System;

namespace Norvavan.Tracking {
    public class RecordEmailTo {
        private int recordId;
        private String name;
        private String surname;
        private String email;
        private String phone;

        public int RecordId {
            get { return recordId; }
            set { recordId = value; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public string Surname {
            get { return surname; }
            set { surname = value; }
        }

        public string Email {
            get { return email; }
            set { email = value; }
        }

        public string Phone {
            get { return phone; }
            set { phone = value; }
        }

        /// <summary>
        /// Reads columns by position: 0 is the id, 1 the name, 2 the surname, 3 the email and 4 the
        /// phone. An id whose text is not an integer throws FormatException, and a DBNull cell
        /// becomes an empty string.
        /// </summary>
        public RecordEmailTo(System.Data.DataRow data) {
            recordId = int.Parse(data[0].ToString());
            name = data[1].ToString();
            surname = data[2].ToString();
            email = data[3].ToString();
            phone = data[4].ToString();
        }

        /// <summary>
        /// RecordId keeps its default of 0 here until a caller sets it.
        /// </summary>
        public RecordEmailTo(string name, string surname, 
                             string email, string phone) {
            this.name = name;
            this.surname = surname;
            this.email = email;
            this.phone = phone;
        }
    }
}
