// Stand-in for the maker's shared framework (SSI): parsing with a fallback.
namespace SSI.Data
{
    public static class SafeConvert
    {
        /// <summary>
        /// The text as an integer in the current culture, or the fallback when it is not one.
        /// </summary>
        public static int ToInt32(string strValue, int iFallback)
        {
            int iResult;
            return int.TryParse(strValue, out iResult) ? iResult : iFallback;
        }

        /// <summary>
        /// The text as a number in the current culture, or the fallback when it is not one.
        /// </summary>
        public static double ToDouble(string strValue, double dFallback)
        {
            double dResult;
            return double.TryParse(strValue, out dResult) ? dResult : dFallback;
        }
    }
}
