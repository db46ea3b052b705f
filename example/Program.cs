/*
 * Runs the upsell screen or a slot row from the command line and prints what each does. Upsell
 * mode builds the screen, answers its events through Receive and sends Init. It then runs one
 * frame per command until Receive sees the exit. Slots mode turns each argument into item and nano
 * entries, fills the chosen row and prints its slots, its empty count and its search results.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Does the engine's part for the upsell screen, and fills a slot row from the command line.
/// </summary>
class Program
{
        /// <summary>
        /// Receive sets this on element 2 function 1, the screen's exit. It stops the command loop,
        /// so any commands after the exit are skipped.
        /// </summary>
        static bool bClosed = false;

        static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "upsell")
                Upsell(args);
            else if (args.Length >= 3 && args[0] == "slots")
                Slots(args[1], args);
            else
            {
                Console.WriteLine("usage: upsell LEVEL [click X Y | escape | popup | timelab]...");
                Console.WriteLine("       slots inven|quest|bank ID:TYPE:OPT... | slots nano ID:SKILL...");
                return 1;
            }
            return 0;
        }

        static void Upsell(string[] args)
        {
            // AddComponent runs Awake, so the skin and textures are set before Start, which
            // SendMessage calls by reflection. The cursor starts locked so the output shows when
            // the screen frees it.
            GameObject pObject = new GameObject("Upsell");
            cnUpsell pUpsell = pObject.AddComponent<cnUpsell>();
            pUpsell.pSkin = new GUISkin();
            pUpsell.backFillImage = new Texture();
            pUpsell.backImage = new Texture();
            Screen.lockCursor = true;
            pObject.SendMessage("Start");

            // The game's other modules, which the screen sends to.
            foreach (int iElement in new int[] { 2, 3, 4, 5, 6, 7, 9, 11 })
                cnEvent.RegisterReceiver(iElement, Receive);

            // Argument slot 0 carries the level, and the screen may already exit during this call.
            cnEvent initEvent = new cnEvent(0, (int)cnUpsell.FuncType.Init);
            initEvent[0] = int.Parse(args[1]);
            pUpsell.ReceiveEvent(initEvent);
            Frame(pObject);

            // Each command gets one frame. A click reads the next two arguments as X and Y and
            // skips past them.
            for (int i = 2; i < args.Length && !bClosed; i++)
            {
                Console.WriteLine("> " + args[i]);
                if (args[i] == "click")
                {
                    Event.current = new Event();
                    Event.current.type = EventType.MouseUp;
                    Event.current.mousePosition = new Vector2(float.Parse(args[i + 1]), float.Parse(args[i + 2]));
                    i += 2;
                }
                else if (args[i] == "escape")
                    Input.keyDown = KeyCode.Escape;
                else if (args[i] == "popup")
                    cnSystemMessageManager.bSysPopUp = true;
                else if (args[i] == "timelab")
                    pUpsell.GoToTimeLab();
                Frame(pObject);
            }
            Console.WriteLine("textures held: " + (pUpsell.backFillImage != null) + ", " + (pUpsell.backImage != null));
        }

        /// <summary>
        /// Input is cleared after OnGUI so that a click or key press counts for one frame only.
        /// </summary>
        static void Frame(GameObject pObject)
        {
            pObject.SendMessage("Update");
            pObject.SendMessage("OnGUI");
            Event.current = null;
            Input.keyDown = KeyCode.None;
            Console.WriteLine("cursor locked: " + Screen.lockCursor);
        }

        static void Receive(cnEvent myevent)
        {
            csSocketData pPacket = myevent[0] as csSocketData;
            Console.WriteLine("event (" + myevent.ElementNumber + "," + myevent.ElementFuncNumber + ")"
                + (pPacket != null ? " packet type " + pPacket.GetPacketType() : ""));

            // Element 2 closes the screen on function 1 and answers that it may be left on 24;
            // element 11 answers that nothing holds it open.
            if (myevent.ElementNumber == 2 && myevent.ElementFuncNumber == 1)
                bClosed = true;
            if (myevent.ElementNumber == 2 && myevent.ElementFuncNumber == 24)
                myevent.iReturn = 1;
            if (myevent.ElementNumber == 11 && myevent.ElementFuncNumber == 13)
                myevent[0] = 0;
        }

        static void Slots(string strKind, string[] args)
        {
            int iSize = args.Length - 2;
            sItemBase[] aItem = new sItemBase[iSize];
            sNano[] aNano = new sNano[iSize + 1];   // bank entry i+1 is shown in slot i
            for (int i = 0; i < iSize; i++)
            {
                string[] aField = args[i + 2].Split(':');
                // Each argument fills both arrays: 101:1:1 gives aItem[0] = {101, 1, 1} and
                // aNano[1] = {101, 1}. An option that is left out stays 0.
                aItem[i].iID = aNano[i + 1].iID = int.Parse(aField[0]);
                aItem[i].iType = aNano[i + 1].iSkillID = int.Parse(aField[1]);
                if (aField.Length > 2)
                    aItem[i].iOpt = int.Parse(aField[2]);
            }

            // dynamic binds each call at run time to the row class made below, which lets the nano
            // row take sNano[] and the others take sItemBase[].
            dynamic pRow;
            if (strKind == "nano")
            {
                pRow = new OCNanoSlot();
                pRow.SetEntityArray(0, iSize, aNano);
            }
            else
            {
                // Any other kind, inven included, gets an inventory row.
                if (strKind == "quest")
                    pRow = new OCQuestSlot();
                else if (strKind == "bank")
                    pRow = new OCBankSlot();
                else
                    pRow = new OCInventorySlot();
                pRow.SetEntityArray(0, iSize, aItem);
            }

            OCSlotEntity[] aEntity = pRow.GetEntityArray(0);
            for (int i = 0; i < aEntity.Length; i++)
            {
                if (aEntity[i] != null)
                    Console.WriteLine("slot " + i + ": table id " + aEntity[i].Item.iItemTableID + ", type " + aEntity[i].Item.iItemType);
            }
            // Only the count is printed; the list filled with the empty slot numbers is discarded.
            Console.WriteLine("empty slots: " + pRow.GetEmptySlotNums(0, new ArrayList()) + ", first empty: " + pRow.GetEmptySlot(0));

            // aItem[0] holds the same ID that aNano[1] puts in slot 0, so both branches search for
            // the first argument. GetSearchItemNext goes on from the last match and gives -1 when
            // none is left.
            if (strKind == "nano")
                Console.WriteLine("search " + aItem[0].iID + ": " + pRow.GetSearchItem(0, aItem[0].iID));
            else
            {
                Console.WriteLine("search " + aItem[0].iID + ":" + aItem[0].iType + ": " + pRow.GetSearchItem(0, aItem[0].iID, aItem[0].iType));
                Console.WriteLine("next: " + pRow.GetSearchItemNext(0, aItem[0].iID, aItem[0].iType));
            }
        }
}
