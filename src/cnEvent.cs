using System;
using System.Collections.Generic;

/// <summary>
/// An event between the game's modules: the element it goes to, the function asked of it,
/// argument slots and the receiver's reply.
/// </summary>
public class cnEvent
{
        private static Dictionary<int, Action<cnEvent>> aReceiver = new Dictionary<int, Action<cnEvent>>();
        private Dictionary<int, object> aArg = new Dictionary<int, object>();
        private int iElementNumber;
        private int iElementFuncNumber;
        public int iReturn;

        public cnEvent(int iElementNumber, int iElementFuncNumber)
        {
            this.iElementNumber = iElementNumber;
            this.iElementFuncNumber = iElementFuncNumber;
        }

        public int ElementNumber { get { return iElementNumber; } }
        public int ElementFuncNumber { get { return iElementFuncNumber; } }

        /// <summary>
        /// Argument slots; a slot that was never set reads null.
        /// </summary>
        public object this[int iIndex]
        {
            get
            {
                object pArg;
                aArg.TryGetValue(iIndex, out pArg);
                return pArg;
            }
            set { aArg[iIndex] = value; }
        }

        public void Clear()
        {
            aArg.Clear();
            iReturn = 0;
        }

        /// <summary>
        /// Makes pReceiver the module that gets the events for an element; null removes it.
        /// </summary>
        public static void RegisterReceiver(int iElementNumber, Action<cnEvent> pReceiver)
        {
            aReceiver[iElementNumber] = pReceiver;
        }

        /// <summary>
        /// Hands the event at once to its element's receiver, so a reply can be read right after
        /// the call. An element with no receiver drops the event.
        /// </summary>
        public static void SendEvent(cnEvent myevent)
        {
            Action<cnEvent> pReceiver;
            if (aReceiver.TryGetValue(myevent.ElementNumber, out pReceiver) && pReceiver != null)
                pReceiver(myevent);
        }
}
