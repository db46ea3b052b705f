using UnityEngine;

public partial class cnUpsell
{
        /// <summary>
        /// Lays out the dialog and its buttons; the buttons are relative to rectDlg.
        /// </summary>
        void ShowWindow()
        {
            rectDlg = new Rect(0, 0, 640, 480);
            rectadvertis = new Rect(20, 50, 600, 320);
            rectCloseButton = new Rect(600, 10, 30, 30);
            rectCancelButton = new Rect(40, 400, 170, 50);
            rectContinueButton = new Rect(235, 400, 170, 50);
            rectUpsellButton = new Rect(430, 400, 170, 50);
            ScrollWindow();
        }

        /// <summary>
        /// Keeps a shown dialog at the centre of the screen, whose size may change. Until
        /// ShowWindow lays it out, the dialog stays off the screen, out of reach of clicks.
        /// </summary>
        void ScrollWindow()
        {
            if (rectDlg.width == 0)
            {
                rectDlg.x = OFF_SCREEN;
                rectDlg.y = OFF_SCREEN;
                return;
            }
            rectDlg.x = (Screen.width - rectDlg.width) / 2;
            rectDlg.y = (Screen.height - rectDlg.height) / 2;
        }
}
