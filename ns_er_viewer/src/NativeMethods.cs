using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Fensterfunktionen für die eigenen Fenster des Programms. Es gibt kein user32.dll: die
    /// Funktionen arbeiten mit den WinForms-Fenstern des laufenden Programms (Application.OpenForms).
    /// </summary>
    internal static class NativeMethods
    {
        private const int pr_wm_vscroll = 0x115;
        private const int pr_sb_pageup = 2;
        private const int pr_sb_pagedown = 3;

        /// <summary>Rechteck eines Fensters in Bildschirmkoordinaten.</summary>
        internal struct p_struct_frm_rechteck
        {
            internal int p_left;
            internal int p_top;
            internal int p_right;
            internal int p_bottom;

            internal p_struct_frm_rechteck(int l_left, int l_top, int l_right, int l_bottom)
            {
                p_left = l_left;
                p_top = l_top;
                p_right = l_right;
                p_bottom = l_bottom;
            }
        }

        /// <summary>
        /// Sucht unter den offenen Fenstern des Programms das erste mit dem Titel
        /// l_window_name; IntPtr.Zero, wenn keines gefunden wird. l_class_name wird nicht benutzt.
        /// </summary>
        internal static IntPtr FindWindow(string l_class_name, string l_window_name)
        {
            List<Form> l_liste = new List<Form>();

            try
            {
                foreach (Form l_form in Application.OpenForms)
                {
                    l_liste.Add(l_form);
                }
            }
            catch (InvalidOperationException)
            {
                // die Liste hat sich während des Durchlaufs geändert: mit dem Gesammelten weiter
            }

            foreach (Form l_form in l_liste)
            {
                try
                {
                    if (l_form.IsDisposed || !l_form.IsHandleCreated) { continue; }
                    if (l_form.Text == l_window_name) { return l_form.Handle; }
                }
                catch (Exception)
                {
                }
            }

            return IntPtr.Zero;
        }

        /// <summary>Holt das Fenster des Handles nach vorne (Activate auf seinem Thread).</summary>
        internal static bool SetForegroundWindow(IntPtr l_hwnd)
        {
            Form l_form = Control.FromHandle(l_hwnd) as Form;

            if (l_form == null || l_form.IsDisposed) { return false; }

            if (l_form.InvokeRequired)
            {
                l_form.BeginInvoke(new MethodInvoker(l_form.Activate));
            }
            else
            {
                l_form.Activate();
            }

            return true;
        }

        /// <summary>Liefert das Rechteck des Fensters (Bounds) zum Handle.</summary>
        internal static bool GetWindowRect(IntPtr l_hwnd, out p_struct_frm_rechteck l_rechteck)
        {
            Control l_control = Control.FromHandle(l_hwnd);

            l_rechteck = new p_struct_frm_rechteck(0, 0, 0, 0);

            if (l_control == null) { return false; }

            Rectangle l_bounds = l_control.Bounds;
            if (l_control.Parent != null)
            {
                l_bounds = l_control.Parent.RectangleToScreen(l_bounds);
            }

            l_rechteck = new p_struct_frm_rechteck(l_bounds.Left, l_bounds.Top, l_bounds.Right, l_bounds.Bottom);
            return true;
        }

        /// <summary>
        /// Nur WM_VSCROLL mit SB_PAGEUP / SB_PAGEDOWN an eine Druckvorschau: blättert eine Seite
        /// zurück bzw. vor. Andere Nachrichten bleiben ohne Wirkung.
        /// </summary>
        internal static IntPtr SendMessage(IntPtr l_hwnd, int l_msg, IntPtr l_wparam, IntPtr l_lparam)
        {
            PrintPreviewControl l_ppc = Control.FromHandle(l_hwnd) as PrintPreviewControl;

            if (l_ppc == null || l_msg != pr_wm_vscroll) { return IntPtr.Zero; }

            if (l_wparam.ToInt32() == pr_sb_pagedown)
            {
                l_ppc.StartPage = l_ppc.StartPage + 1;
            }
            else if (l_wparam.ToInt32() == pr_sb_pageup && l_ppc.StartPage > 0)
            {
                l_ppc.StartPage = l_ppc.StartPage - 1;
            }

            return IntPtr.Zero;
        }
    }
}
