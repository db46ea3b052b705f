/// <summary>
/// A static skip flag, set through SkipUpdate; the upsell button sets it.
/// </summary>
public class WorldDataContainer
{
        public static bool bSkipUpdate = false;

        public static void SkipUpdate(bool bSkip)
        {
            bSkipUpdate = bSkip;
        }
}
