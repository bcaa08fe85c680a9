/*
 * Accepts a vehicle identification number only if it is 15 to 17 ASCII letters or digits.
 */
using System.Text.RegularExpressions;

namespace exhaustDetect
{
    public static class ReguMatch
    {
        public static bool IsVIN(string vin)
        {
            return Regex.IsMatch(vin, "^([0-9]|[a-z]|[A-Z]){15,17}$");
        }
    }
}
