// Stand-in for tip2tail.WinFormAppBarLib, its maker's own library, which no package registry
// serves. It holds only what StorURLForm calls. There is no Windows shell here to reserve screen
// space for an app bar, so SetAppBar places the form against that edge of its screen's working
// area, and PreventShowDesktop does nothing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace tip2tail.WinFormAppBarLib
{
    public enum AppBarEdge
    {
        None,
        Left,
        Top,
        Right,
        Bottom
    }

    public static class AppBarHelper
    {
        /// <summary>
        /// The name of the window message an app bar is registered under.
        /// </summary>
        public static string AppBarMessage { get; set; }

        public static void PreventShowDesktop(IntPtr handle)
        {
        }

        /// <summary>
        /// Left and Right take the working area's full height, Top and Bottom its full width;
        /// None leaves the form where it is.
        /// </summary>
        public static void SetAppBar(Form form, AppBarEdge edge)
        {
            Rectangle area = Screen.FromControl(form).WorkingArea;

            switch (edge)
            {
                case AppBarEdge.Left:
                    form.SetBounds(area.Left, area.Top, form.Width, area.Height);
                    break;
                case AppBarEdge.Right:
                    form.SetBounds(area.Right - form.Width, area.Top, form.Width, area.Height);
                    break;
                case AppBarEdge.Top:
                    form.SetBounds(area.Left, area.Top, area.Width, form.Height);
                    break;
                case AppBarEdge.Bottom:
                    form.SetBounds(area.Left, area.Bottom - form.Height, area.Width, form.Height);
                    break;
            }
        }
    }
}
