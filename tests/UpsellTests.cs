/*
 * Drives the upsell screen through its events and frames and checks what it sends to the other
 * modules, which Receive records as element,function strings. Each test gets a fresh screen from
 * the constructor. Dispose puts back the static flags the tests change, because the screen, the
 * event registry and the engine classes keep their state between tests. iEscapeReply and
 * iCloseReply set the answers to the screen's two questions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

// The screen and the engine's stand-in keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives cnUpsell as the engine and the game do: AddComponent, an Init event, then frames of
/// Update and OnGUI. On the default 1024x768 screen the dialog's buttons stand at:
/// CONTINUE PLAYING (300, 570), close (800, 160), NOT RIGHT NOW (500, 570), upsell (700, 570).
/// </summary>
public class UpsellTests : IDisposable
{
        private static readonly int[] aElement = { 2, 3, 4, 5, 6, 7, 9, 11 };
        private List<string> aSent = new List<string>();
        /// <summary>
        /// Holds the last event sent, so a test can read its argument slots.
        /// </summary>
        private cnEvent lastEvent;
        private int iEscapeReply = 1;   // element 2's reply to function 24
        private int iCloseReply = 0;    // element 11's reply to function 13
        private GameObject pObject = new GameObject("Upsell");
        private cnUpsell pUpsell;

        /// <summary>
        /// Receivers go in first, since SendEvent drops events for an element with no receiver. The
        /// cursor starts locked so tests can see the screen free it and lock it again on exit.
        /// </summary>
        public UpsellTests()
        {
            foreach (int iElement in aElement)
                cnEvent.RegisterReceiver(iElement, Receive);
            pUpsell = pObject.AddComponent<cnUpsell>();
            pUpsell.pSkin = new GUISkin();
            pUpsell.backFillImage = new Texture();
            pUpsell.backImage = new Texture();
            Screen.lockCursor = true;
        }

        /// <summary>
        /// Registering null removes this test's receivers; the rest puts each changed static flag
        /// back to its starting value.
        /// </summary>
        public void Dispose()
        {
            foreach (int iElement in aElement)
                cnEvent.RegisterReceiver(iElement, null);
            UserContainer.GetPlayerContainer().SetPremiumMember(false);
            Screen.lockCursor = false;
            cnSystemMessageManager.bSysPopUp = false;
            cnSystemMessageManager.bFocusOut = false;
            GameFrame.bHelp = false;
            GameFrame.bSaveResolution = true;
            WorldDataContainer.bSkipUpdate = false;
        }

        /// <summary>
        /// These replies decide whether Escape may close the screen, as
        /// EscapeClosesOnlyWhenBothRepliesAllow traces.
        /// </summary>
        private void Receive(cnEvent myevent)
        {
            aSent.Add(myevent.ElementNumber + "," + myevent.ElementFuncNumber);
            lastEvent = myevent;
            if (myevent.ElementNumber == 2 && myevent.ElementFuncNumber == 24)
                myevent.iReturn = iEscapeReply;
            if (myevent.ElementNumber == 11 && myevent.ElementFuncNumber == 13)
                myevent[0] = iCloseReply;
        }

        /// <summary>
        /// Init goes straight to ReceiveEvent with level 5 in slot 0. No frame runs, so an exit for
        /// a premium member shows before anything is drawn.
        /// </summary>
        private void Init()
        {
            cnEvent initEvent = new cnEvent(0, (int)cnUpsell.FuncType.Init);
            initEvent[0] = 5;
            pUpsell.ReceiveEvent(initEvent);
        }

        private void Open()
        {
            Init();
            Frame();
        }

        /// <summary>
        /// Clearing the event and the key after OnGUI makes each click or key press count for one
        /// frame only.
        /// </summary>
        private void Frame()
        {
            pObject.SendMessage("Update");
            pObject.SendMessage("OnGUI");
            Event.current = null;
            Input.keyDown = KeyCode.None;
        }

        private void Click(float x, float y)
        {
            Event.current = new Event { type = EventType.MouseUp, mousePosition = new Vector2(x, y) };
            Frame();
        }

        private void Escape()
        {
            Input.keyDown = KeyCode.Escape;
            Frame();
        }

        /// <summary>
        /// On exit the screen sends element 2 function 1 last, locks the cursor again and drops
        /// both textures.
        /// </summary>
        private void AssertExited()
        {
            Assert.Equal("2,1", aSent[aSent.Count - 1]);
            Assert.True(Screen.lockCursor);
            Assert.Null(pUpsell.backFillImage);
            Assert.Null(pUpsell.backImage);
        }

        [Fact]
        public void InitForNonMemberShowsDialog()
        {
            Open();
            Assert.False(Screen.lockCursor);
            Assert.Empty(aSent);

            // Once laid out, the 640 by 480 dialog is centred on 1024 by 768 at (192, 144).
            // rectUpsellButton at (430, 400, 170, 50) therefore spans x 622 to 792 and y 544 to
            // 594, which holds (700, 570).
            Click(700, 570);
            Assert.Equal("3,1", aSent[0]);
        }

        [Fact]
        public void InitForPremiumMemberExitsAtOnce()
        {
            // A premium member exits inside Init, so the click afterwards sends nothing more.
            UserContainer.GetPlayerContainer().SetPremiumMember(true);
            Init();
            Assert.Equal(new[] { "2,1" }, aSent);
            AssertExited();

            Click(700, 570);
            Assert.Single(aSent);
        }

        [Theory]
        [InlineData(300, 570)]
        [InlineData(800, 160)]
        [InlineData(500, 570)]
        public void CloseButtonsExit(float x, float y)
        {
            Open();
            Click(x, y);
            Assert.Equal(new[] { "2,1" }, aSent);
            AssertExited();
        }

        [Fact]
        public void EscapeClosesOnlyWhenBothRepliesAllow()
        {
            Open();
            // A refusal from element 2 stops after the first question. A popup stops after that
            // same question. A reply from element 11 that something holds the screen keeps it open
            // with its textures. Only when both replies allow does the screen send 2,1.
            iEscapeReply = 0;
            Escape();
            Assert.Equal(new[] { "2,24" }, aSent);

            iEscapeReply = 1;
            cnSystemMessageManager.bSysPopUp = true;
            Escape();
            Assert.Equal(new[] { "2,24", "2,24" }, aSent);

            cnSystemMessageManager.bSysPopUp = false;
            iCloseReply = 1;
            Escape();
            Assert.Equal(new[] { "2,24", "2,24", "2,24", "11,13" }, aSent);
            Assert.NotNull(pUpsell.backImage);

            iCloseReply = 0;
            Escape();
            Assert.Equal(new[] { "2,24", "2,24", "2,24", "11,13", "2,24", "11,13", "2,1" }, aSent);
            AssertExited();
        }

        [Fact]
        public void UpsellButtonOpensPayPage()
        {
            Open();
            // ExternalCall writes to the console, so the output is captured to find the pay page
            // call. The finally puts the console back even if the click throws.
            TextWriter pConsole = Console.Out;
            StringWriter pOut = new StringWriter();
            Console.SetOut(pOut);
            try
            {
                Click(700, 570);
            }
            finally
            {
                Console.SetOut(pConsole);
            }

            Assert.Equal(new[] { "3,1", "5,7", "4,9", "7,3", "6,3", "5,20", "9,6", "2,17", "9,6" }, aSent);
            Assert.True(cnSystemMessageManager.bFocusOut);
            Assert.True(WorldDataContainer.bSkipUpdate);
            Assert.False(GameFrame.bSaveResolution);
            Assert.Contains("Application.ExternalCall PayPage(Upsell)", pOut.ToString());
            Assert.False(Screen.lockCursor);
        }

        [Fact]
        public void PopupOrHelpBlocksButtons()
        {
            Open();
            cnSystemMessageManager.bSysPopUp = true;
            Click(700, 570);

            cnSystemMessageManager.bSysPopUp = false;
            GameFrame.bHelp = true;
            // Neither click sends anything, because a popup or the help window each blocks the
            // buttons.
            Click(300, 570);
            Assert.Empty(aSent);
        }

        [Fact]
        public void GoToTimeLabSendsWarpRequest()
        {
            // This works without Init: the request goes to element 3 function 2 with the packet in
            // argument slot 0, and its buffer is exactly the size of the warp struct.
            pUpsell.GoToTimeLab();
            Assert.Equal(new[] { "3,2" }, aSent);
            csSocketData pPacket = (csSocketData)lastEvent[0];
            Assert.Equal((uint)FECL2P.FE_CL2FE_REQ_PC_TIME_TO_GO_WARP, pPacket.GetPacketType());
            Assert.Equal(Marshal.SizeOf<sP_CL2FE_REQ_PC_TIME_TO_GO_WARP>(), pPacket.aBuffer.Length);
        }

        [Fact]
        public void ReceiveEventThrowsForOtherFunctions()
        {
            // Function Max is not handled and throws IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => pUpsell.ReceiveEvent(new cnEvent(0, (int)cnUpsell.FuncType.Max)));
        }
}
