/*
 * Returns the number of days in a month of a given year, with February following the Gregorian
 * leap-year rule.
 */
namespace ControlBinder.Common
{
    public class DateTimeOperations
    {
        public static int getNumberOFDaysInMonth(int Month, int Year)
        {
            try
            {
                switch (Month)
                {
                    case 1:
                        return 31;
                    case 2:
                        // A year is a leap year when it divides by 4 but not by 100, or when it
                        // divides by 400: 2024 and 2000 give 29, while 1900 and 2023 give 28.
                        return ((Year % 4 == 0 && Year % 100 != 0) || Year % 400 == 0) ? 29 : 28;
                    case 3:
                        return 31;
                    case 4:
                        return 30;
                    case 5:
                        return 31;
                    case 6:
                        return 30;
                    case 7:
                        return 31;
                    case 8:
                        return 31;
                    case 9:
                        return 30;
                    case 10:
                        return 31;
                    case 11:
                        return 30;
                    case 12:
                        return 31;
                    default:
                        // Month numbers outside 1 to 12 give 0 rather than an exception.
                        return 0;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
