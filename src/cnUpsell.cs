/*
 * Shows a full-screen upsell dialog to players who are not premium members when an Init event
 * arrives, and closes it again. Events reach ReceiveEvent, which looks up a handler in a table
 * that Awake fills, so Awake must run before any event is delivered. ReceiveInit saves the cursor
 * lock, clears the static bDisplayUpsell flag and reads the level number. It then either shows the
 * window or exits at once. OnGUI draws the backdrop and the dialog, whose buttons lead to Exit or
 * OnPayPage, while Update keeps the cursor unlocked and handles Escape.
 */
using UnityEngine;
using System.Runtime.InteropServices;

partial class cnUpsell : MonoBehaviour
{
        public enum FuncType { Init, Max };
        public delegate void ManagerFunc(cnEvent myevent);
        /// <summary>
        /// Indexed by FuncType; only the Init slot has a handler, so ElementFuncNumber must be 0.
        /// </summary>
        private ManagerFunc[] arrayCallFunc;
	public GUISkin		pSkin;
        public Texture backFillImage;
        public Texture backImage;
	private Rect		back;
	private Rect		rectDlg;
	private Rect		rectCloseButton;
	private Rect		rectCancelButton;
        private Rect        rectUpsellButton;
        private Rect        rectContinueButton;
        private Rect        rectadvertis;
        private Rect        rectTimeMachine;
        private Rect        rectShopNowButton;
        private bool        bOldLockCursor;
        private bool bPlaySound;
        public Texture      backText;
        public static bool  bDisplayUpsell = true;
        private int         iLevel;
        private int         iOldLevel;
        private int         iImageIndex;
        public int         iNumUpsellScreens;
        private const int   OFF_SCREEN = -1000;

        void Awake()
        {
            // One slot for each function before FuncType.Max.
            arrayCallFunc = new cnUpsell.ManagerFunc[(int)cnUpsell.FuncType.Max];
            arrayCallFunc[(int)cnUpsell.FuncType.Init] = ReceiveInit;
        }

        void Start()
        {
        }

        public void ReceiveEvent(cnEvent myevent)
        {
            // A function number of FuncType.Max or higher is outside the array and throws.
            arrayCallFunc[myevent.ElementFuncNumber](myevent);
        }

        public void ReceivePacket(cnEvent myEvent)
        {
            // The packet is taken from the event's first element; a null element ends the method
            // early.
            csSocketData cspacket = (csSocketData)(myEvent[0]);

            if (cspacket == null)
                return;

            uint iPacket = cspacket.GetPacketType();
        }

        void ReceiveInit(cnEvent myevent)
        {
            // The lock state is saved so Exit can restore it, because Update forces the lock off
            // every frame while the dialog is open.
            bOldLockCursor = Screen.lockCursor;
            Screen.lockCursor = false;
            bPlaySound = false;

            bDisplayUpsell = false;

            // The event's first element must hold a boxed int, or this cast throws.
            iLevel = (int)myevent[0];

            // Premium members never see the dialog: Exit runs straight away, restoring the cursor
            // and freeing the textures.
            if (!UserContainer.GetPlayerContainer().IsPremiumMember())
            {
                ShowWindow();
            }
            else
            {
                Exit();
            }
        }
	void Update()
        {
            if (GameFrame.IsReadyForPlay() && !bPlaySound)
            {
                bPlaySound = true;
            }

            Screen.lockCursor = false;

            // GUI input is switched off while a system popup or the help screen is up, and back on
            // otherwise.
            if (cnSystemMessageManager.IsSysPopUp() || GameFrame.bHelp)
            {
                GUI.enabled = false;
            }
            else
            {
                GUI.enabled = true;
            }

            if (ConfigurableInput.GetKeyDown(ConfigurableInput.Key.Escape))
            {
                cnEvent LockEvent1 = new cnEvent(2, 24);
                cnEvent.SendEvent(LockEvent1);

                // Escape closes the dialog only when the first reply's iReturn is 1, no system
                // popup is showing, and the second event's first element comes back as 0.
                if (LockEvent1.iReturn == 1 && !cnSystemMessageManager.IsSysPopUp())
                {
                    LockEvent1.Clear();

                    LockEvent1 = new cnEvent(11, 13);
                    cnEvent.SendEvent(LockEvent1);
                    if ((int)LockEvent1[0] == 0)
                    {
                        Exit();
                    }
                }
            }
        }

	void OnGUI()
        {
		ScrollWindow();
	        // The skin is swapped for this dialog and restored at the end, so other GUI code keeps
	        // its own skin.
	        GUISkin	oldSkin = GUI.skin;
		GUI.skin = pSkin;
		GUI.depth = 9;

                // Centres a fixed 1920x1440 fill on the screen. On a 1280x720 screen the rect
                // starts at (-320, -360), so the overflow is cropped evenly on each side.
                Rect rectFill = new Rect((Screen.width - 1920)/2, (Screen.height - 1440)/2, 1920, 1440);
                GUI.DrawTexture(rectFill, backFillImage, ScaleMode.ScaleToFit, true);

                GUI.DrawTexture(rectDlg,backImage,ScaleMode.ScaleToFit, true);

                // Inside the group, the label and button rects are relative to rectDlg's top-left
                // corner.
                GUI.BeginGroup(rectDlg);

                GUI.Label(rectadvertis, "", pSkin.GetStyle("advertis"));

                //cancel //CONTINUE PLAYING
                if (GUI.Button(rectCancelButton, TextManager.GetStr("CONTINUE PLAYING"), pSkin.GetStyle("CancelButton")) || GUI.Button(rectCloseButton, "", pSkin.GetStyle("close")) || GUI.Button(rectContinueButton, TextManager.GetStr("NOT RIGHT NOW"), pSkin.GetStyle("notnow")))
                    Exit();

                //send to pay page
		if (GUI.Button(rectUpsellButton, "", pSkin.GetStyle("upsellbut")))
                    OnPayPage();

                GUI.EndGroup();

		GUI.skin = oldSkin;
	}

        /// <summary>
        /// Sends a fixed series of events. Outside the editor it also calls the web page's PayPage
        /// JavaScript function through ExternalCall, while in the editor only the cursor unlock
        /// follows the events.
        /// </summary>
        void OnPayPage()
        {
            cnEvent errevent = new cnEvent(3, 1);
            cnEvent.SendEvent(errevent);

            errevent = new cnEvent(5, 7);
            cnEvent.SendEvent(errevent);

            errevent = new cnEvent(4, 9);
            cnEvent.SendEvent(errevent);

            errevent = new cnEvent(7, 3);
            cnEvent.SendEvent(errevent);

            errevent = new cnEvent(6, 3);
            cnEvent.SendEvent(errevent);

            errevent = new cnEvent(5, 20);
            cnEvent.SendEvent(errevent);

            errevent = new cnEvent(9, 6);
            cnEvent.SendEvent(errevent);

            errevent = new cnEvent(2, 17);
            cnEvent.SendEvent(errevent);

            if (!Application.isEditor)
            {
                cnSystemMessageManager.SetFocusOUt(true);
                errevent = new cnEvent(9, 6);
                cnEvent.SendEvent(errevent);

                // Before handing off to the page, focus, world data updates and resolution saving
                // are switched off.
                WorldDataContainer.SkipUpdate(true);

                GameFrame.bSaveResolution = false;

                Application.ExternalCall("PayPage", this.gameObject);
            }
            Screen.lockCursor = false;
        }

        public void GoToTimeLab()
        {
             cnEvent errevent = new cnEvent(3, 2);

             sP_CL2FE_REQ_PC_TIME_TO_GO_WARP data = new sP_CL2FE_REQ_PC_TIME_TO_GO_WARP();

             int iStrSize = 0;
             // No string payload follows the struct, so the packet size is just the struct's
             // marshalled size.
             int iTotalSize = Marshal.SizeOf(data) + iStrSize;

             csSocketData csPacket = new csSocketData();
             csPacket.InitPacket(iTotalSize, (int)FECL2P.FE_CL2FE_REQ_PC_TIME_TO_GO_WARP);
             csPacket.SetStruct(data, 0);
             // The packet travels in the event's first slot, the same slot that ReceivePacket
             // reads.
             errevent[0] = csPacket;

             cnEvent.SendEvent(errevent);
        }

        /// <summary>
        /// Drops the two texture references before the collection runs, so those textures can be
        /// reclaimed.
        /// </summary>
        public void FreeAssets()
        {
            if (backFillImage != null)
            {
                backFillImage = null;
            }

            if (backImage != null)
            {
                backImage = null;
            }

            DongLoader.GabageCollect();
            Logger.Log("cnUpsell Gabage Collect");
        }

        void Exit()
        {
            // Restores the lock state that ReceiveInit saved.
            Screen.lockCursor = bOldLockCursor;
            cnEvent errevent = new cnEvent(2, 1);
            cnEvent.SendEvent(errevent);

            FreeAssets();
        }
}
