namespace ClpCore.Utility
{
    public static class AlphaIDFormatter
    {
        /// <summary>
        /// 1 gives "A", 26 "Z", 27 "AA", 28 "AB", and so on.
        /// </summary>
        public static string GetAlphaID(int id)
        {
            string result = string.Empty;
            while (id > 0)
            {
                id--;
                result = (char)('A' + id % 26) + result;
                id /= 26;
            }
            return result;
        }
    }
}
