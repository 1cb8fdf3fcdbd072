/*
 * Converts between booleans and "1"/"0" text flags: only exactly "1" is true, and null or anything
 * else is false.
 */
namespace Common.Resources.Common
{
    public static class myBoolParser
    {
        public static bool Parse(string value)
        {
            return value == "1";
        }

        public static int Parse(bool value)
        {
            if (value)
            {
                return 1;
            }
            return 0;
        }
    }
}
