/*
 * Offers three overloads of MessageBox.Show that differ only in which optional arguments reach it.
 * Each creates a CenterWinDialog for the owning form first and disposes it once the box returns.
 */
using System;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    public class MessageBoxEx
    {
        public static DialogResult Show(Form form, String msg, String title, MessageBoxButtons button, MessageBoxIcon icon)
        {
            // The using block keeps the CenterWinDialog alive exactly while the modal box is
            // shown.
            using (new CenterWinDialog(form))
                return MessageBox.Show(msg, title, button, icon);
        }

        public static DialogResult Show(Form form, String msg, String title)
        {
            using (new CenterWinDialog(form))
                return MessageBox.Show(msg, title);
        }

        public static DialogResult Show(Form form, String msg)
        {
            using (new CenterWinDialog(form))
                return MessageBox.Show(msg);
        }
    }
}
