/*
 * Hands each log line unchanged to the engine's Debug.Log.
 */
using UnityEngine;

public class Logger
{
        public static void Log(string strLog)
        {
            Debug.Log(strLog);
        }
}
