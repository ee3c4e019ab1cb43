/*
 * Compares today's date with a year, month and day held in encrypted form and picks one of two
 * encrypted texts by the result, which Ms then decrypts.
 */
using System;

namespace Norvavan.Tracking
{
    static class STP
    {
        /// <summary>
        /// D, M and Y decrypt and parse their field on each access, so decrypted text that is not a
        /// whole number throws FormatException.
        /// </summary>
        private static int D
        {
            get
            {
                return int.Parse(Utility.Decrypt(d));
            }
        }

        private static int M
        {
            get
            {
                return int.Parse(Utility.Decrypt(m));
            }
        }

        private static int Y
        {
            get
            {
                return int.Parse(Utility.Decrypt(y));
            }
        }
                
        /// <summary>
        /// Decrypts whichever text ms holds at the time, which CT sets, so read it after CT.
        /// </summary>
        public static string Ms
        {
            get
            {
                return Utility.Decrypt(ms);
            }
        }

        /// <summary>
        /// Returns false only when today is before the stored date: an earlier year, or the same
        /// year with an earlier month, or the same year and month with an earlier day. A true
        /// result selects ms2 and a false one selects ms1.
        /// </summary>
        public static bool CT()
        {
            bool isCorrect = true;
            DateTime dt = DateTime.Now;

            if (DateTime.Now.Year < Y)
            {
                isCorrect = false;
            }
            else if (dt.Year == Y)
            {
                if (dt.Month < M)
                {
                    isCorrect = false;
                }
                else if (dt.Month == M)
                {
                    if (dt.Day < D)
                    {
                        isCorrect = false;
                    }
                }
            }

            if (isCorrect)
            {
                ms = ms2;
            }
            else
            {
                ms = ms1;
            }

            return isCorrect;
        }

        private static string d = "8B86C89D89859098898D949296A2A5"; //Day
        private static string m = "8B859A91929098"; //Mount
        private static string y = "8B86C99C8F9196978C"; //Year
        
        private static string ms = "";
        private static string ms1 = "0192939290000209928DC685908C8B8B0B2894030A3A0B0B0B0B0B02918D8D930B019D918A918C9C9291908C030A018E8B8C9C93908B01999AC685908C8B8B983A0B01029D89878C8B030A0205938A90889C8B03008A03969B8B938D9402938D9192930B0103959393918A8C0B028A03938D0B02909C9B918D0B0289909392919D8B93";
        private static string ms2 = "03938B8D93C68B8D8D93C685908C8B8B0B2894030A3A0B0B0B0B0B02918D8D930B019D918A918C9C9291908C030A038D968C928B0B01999AC685908C8B8B983A0B02918D8D9C908B018A0386938C8D97930B0191928C918D8B01938B99908A0B0091968B8B8989";
    }
}
