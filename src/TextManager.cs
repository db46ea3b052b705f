public class TextManager
{
        /// <summary>
        /// The text shown for a key. The keys are the English text, and English is the only
        /// language that ships.
        /// </summary>
        public static string GetStr(string strKey)
        {
            return strKey;
        }
}
