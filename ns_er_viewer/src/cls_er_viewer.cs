/*
 * Entry point on a single-threaded apartment thread: it sets up Windows Forms visual styles and
 * text rendering, then passes the arguments to cls_ablauf.p_f_app_start.
 */
using System;
using System.Windows.Forms;

namespace ns_er_viewer
{
    public class cls_er_viewer
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            try
            {
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch
            {
            }
            cls_ablauf.p_f_app_start(args);
        }
    }
}
