public class cnSystemMessageManager
{
        public static bool bSysPopUp = false;   // a system message popup is open
        public static bool bFocusOut = false;   // the game has lost focus to the browser

        public static bool IsSysPopUp()
        {
            return bSysPopUp;
        }

        public static void SetFocusOUt(bool bFocus)
        {
            bFocusOut = bFocus;
        }
}
