/*
 * Finds the index of the tab header that contains a point, or -1 if none does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlBinder.Windows
{
    public class WinTabControl
    {
        public static int getTabByLocation(TabControl tab, Point p)
        {
            int index = -1;
            for (int i = 0; i < tab.TabCount; i++)
            {
                // GetTabRect works in the TabControl's own coordinates, so p must use them too.
                if (tab.GetTabRect(i).Contains(p))
                {
                    index = i;
                }
            }
            return index;
        }
    }

}
