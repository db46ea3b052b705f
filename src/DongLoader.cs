public class DongLoader
{
        /// <summary>
        /// Frees the assets that are no longer referenced.
        /// </summary>
        public static void GabageCollect()
        {
            System.GC.Collect();
        }
}
