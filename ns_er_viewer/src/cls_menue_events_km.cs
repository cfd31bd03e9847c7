using System;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Klasse, die Eventhandler für die Menüitems im Kontextmenü bereitstellt
    /// </summary>
    internal class cls_menue_events_km
    {
        #region Contructor

        /// <summary>
        /// Contructor
        /// </summary>
        public cls_menue_events_km () 
        {
            // Nothing to do
        }

        #endregion Contructor

        #region Internal Methods

        /// <summary>
        /// setzen der Spaltenbreiten im DataGridView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static void p_v_km_dgv_spaltenbreite_einstellen (object sender, EventArgs e)
        {
            // Passes the clicked item on unchanged as sender. Which grid gets changed is left to
            // cls_menue_funktionen.
            cls_menue_funktionen.p_v_dgv_spaltenbreite_einstellen (sender);
        }    //internal static void p_v_km_dgv_spaltenbreite_einstellen (object sender, EventArgs e)


        /// <summary>
        /// setzen der  Zeilenhöhe im DataGridView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static void p_v_km_dgv_zeilenhoehe_einstellen (object sender, EventArgs e)
        {
            // Same forwarding as for column widths, but to the row height function.
            cls_menue_funktionen.p_v_dgv_zeilenhoehe_einstellen (sender);
        }    //internal static void p_v_km_dgv_zeilenhoehe_einstellen (object sender, EventArgs e)

        #endregion Internal Methods 
    } //internal class cls_menue_events_km
} //namespace ns_er_viewer
