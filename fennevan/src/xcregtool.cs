/*
 * Checks a registration code against lowercase hex MD5 digests of the value and key, tried with
 * and without an "OBD" prefix. Dated candidates for 2020 through 2029 are tried first, then the
 * permanent key.
 */
using System;
using System.Text;
using System.Security;
using System.Security.Cryptography;
namespace fennevan
{
    public static class xcregtool
    {
        /// <summary>
        /// BitConverter gives "AB-CD-..." form, so dashes are stripped and letters lowered to yield
        /// 32 lowercase hex characters.
        /// </summary>
        public static string GetMd5Str(string ConvertString)

        {

            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(ConvertString)));

            t2 = t2.Replace("-", "");

            t2 = t2.ToLower();

            return t2;


        }

        /// <summary>
        /// Returns 1 for a dated code still in the future, 0 for a dated code already past, 2 for a
        /// permanent code and -1 for no match.
        /// </summary>
        public static int CheckRegCode(string regcode,string value,string keycode,string perkeycode,out DateTime effdate)
        {

            effdate = DateTime.Now;

            for (int i = 2020; i < 2030; i++)
            {
                for (int j = 1; j <= 12; j++)
                {
                    for (int k = 1; k <= 31; k++)
                    {
                        // For example, i=2024, j=3, k=7 gives "20240307"; days run to 31 whatever
                        // the month.
                        string effdays = i.ToString() + j.ToString("00") + k.ToString("00");

                        string task = value + keycode + effdays;
                        string taskobd = "OBD" + value + keycode + effdays;

                        string r1 = GetMd5Str(task);
                        string r2 = GetMd5Str(taskobd);

                        if (regcode == r1)
                        {
                            effdate = DateTime.Parse(effdays.Substring(0,4) + "-" + effdays.Substring(4,2) + "-" + effdays.Substring(6,2));
                            // The parsed date is midnight, so a code dated today already counts as
                            // past and returns 0.
                            if (DateTime.Compare(effdate,DateTime.Now)>0)
                                return 1;
                            else
                                return 0;
                        }

                        if (regcode == r2)
                        {
                            effdate = DateTime.Parse(effdays.Substring(0, 4) + "-" + effdays.Substring(4, 2) + "-" + effdays.Substring(6, 2));
                            if (DateTime.Compare(effdate, DateTime.Now) > 0)
                                return 1;
                            else
                                return 0;
                        }
                    }
                }
            }


            // Reached only after all 3,720 dated dates fail.
            string perregcode = GetMd5Str(value + perkeycode);
            string perregcodeobd = GetMd5Str("OBD" + value + perkeycode);

            if (regcode == perregcode)
                return 2;
            else if (regcode == perregcodeobd)
                return 2;
            else
                return -1;
        }
    }
}
