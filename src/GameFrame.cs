public class GameFrame
{
        public static bool bReadyForPlay = false;   // set once the game has finished loading
        public static bool bHelp = false;           // help window open
        public static bool bSaveResolution = true;

        public static bool IsReadyForPlay()
        {
            return bReadyForPlay;
        }
}
