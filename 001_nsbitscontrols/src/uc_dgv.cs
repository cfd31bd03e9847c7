using System.ComponentModel;
using System.Windows.Forms;

namespace ns_bits_controls
{
    /// <summary>
    /// Grid of the program's windows (search results, create window, findings). A DataGridView
    /// with double buffering and three state flags the windows set in their designer code.
    /// </summary>
    public class uc_dgv : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// die Daten sind eingefroren (nur Anzeige)
        /// </summary>
        [DefaultValue(false)]
        public bool p_dgv_daten_einfrieren { get; set; } = false;
        /// <summary>
        /// mindestens eine Spalte wurde ausgeblendet
        /// </summary>
        [DefaultValue(false)]
        public bool p_spalten_ausgeblendet { get; set; } = false;
        /// <summary>
        /// die Reihenfolge der Spalten wurde geändert
        /// </summary>
        [DefaultValue(false)]
        public bool p_spalten_reihenfolge_geaendert { get; set; } = false;

        public uc_dgv()
        {
            this.DoubleBuffered = true;
        }
    }
}
