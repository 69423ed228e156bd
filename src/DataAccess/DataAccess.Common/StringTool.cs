namespace DataAccess
{
    public class StringTool
    {
        /// <summary>
        /// Removes every occurrence of sub from s.
        /// </summary>
        public static string TrimAll(string s, string sub)
        {
            return s.Replace(sub, "");
        }

        /// <summary>
        /// True for a non-empty run of digits with an optional leading '-', of any length.
        /// </summary>
        public static bool IsInt(string s)
        {
            int start = s.StartsWith("-") ? 1 : 0;
            if (s.Length <= start)
                return false;
            for (int i = start; i < s.Length; i++)
            {
                if (s[i] < '0' || s[i] > '9')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The last n characters of s, or the whole of s when it is shorter.
        /// </summary>
        public static string Right(string s, int n)
        {
            if (s.Length <= n)
                return s;
            return s.Substring(s.Length - n);
        }

        /// <summary>
        /// s less its last n characters.
        /// </summary>
        public static string RemoveTail(string s, int n)
        {
            return s.Substring(0, s.Length - n);
        }
    }
}
