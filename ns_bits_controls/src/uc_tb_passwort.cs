/*
 * Derives from TextBox and only switches on double buffering and sets the designer name and a 20
 * by 20 size. In the code shown it adds no other behaviour of its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ns_bits_controls
{
    public class uc_tb_passwort : System.Windows.Forms.TextBox
    {
        private System.ComponentModel.IContainer components = null;
        public uc_tb_passwort()
        {
            this.DoubleBuffered = true;
            this.InitializeComponent();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // uc_tb_passwort
            // 
            this.Name = "uc_tb_passwort";
            this.Size = new System.Drawing.Size(20, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
