using System;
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

        private BindingSource pr_binding_source = null;

        public uc_dgv()
        {
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// The search window binds the grid once to a BindingSource and later only gives the
        /// BindingSource another table. Mono's grid keeps showing the list it was bound to, so the
        /// grid is bound again whenever its BindingSource gets another data source.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (pr_binding_source != null)
            {
                pr_binding_source.DataSourceChanged -= pr_v_binding_source_data_source_changed;
            }
            pr_binding_source = this.DataSource as BindingSource;
            if (pr_binding_source != null)
            {
                pr_binding_source.DataSourceChanged += pr_v_binding_source_data_source_changed;
            }
            base.OnDataSourceChanged(e);
        }

        private void pr_v_binding_source_data_source_changed(object sender, EventArgs e)
        {
            object l_data_source = this.DataSource;
            this.DataSource = null;
            this.DataSource = l_data_source;
        }
    }
}
