namespace ns_er_viewer
{
    public partial class frm_rechnung_erstellen_03 : System.Windows.Forms.Form
	{
		private void pr_v_l_binding_parse(object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			cls_startwerte.p_v_default();
			System.Windows.Forms.Binding l_binding = null;
			System.Windows.Forms.TextBox l_tb = null;
			cls_tb_tag l_tb_tag = null;
			System.Type l_obj_typ = null;
			System.Reflection.PropertyInfo l_obj_typ_prop = null;

			l_binding = null;
			l_binding = sender as System.Windows.Forms.Binding;

			if (l_binding.Control.GetType() != typeof(System.Windows.Forms.TextBox)) { goto weiter; }
			l_tb = null;
			l_tb = l_binding.Control as System.Windows.Forms.TextBox;

			if (l_tb.Tag == null) { goto weiter; }
			if (l_tb.Tag.GetType() != typeof(cls_tb_tag)) { goto weiter; }
			l_tb_tag = null;
			l_tb_tag = l_tb.Tag as cls_tb_tag;
			l_obj_typ = null;
			l_obj_typ = l_tb_tag.p_zgf_binding_objekt.GetType();

			if (l_obj_typ == null) { goto weiter; }
			l_obj_typ_prop = null;
			l_obj_typ_prop = l_obj_typ.GetProperty(l_tb_tag.p_zgf_variablenname);

			if (l_obj_typ_prop == null) { goto weiter; }

			try
			{
				l_obj_typ_prop.SetValue(l_tb_tag.p_zgf_binding_objekt, l_tb.Text);
			}
			catch { }



		weiter:;

			l_binding = null;
			l_tb = null;
			l_tb_tag = null;
			l_obj_typ = null;
			l_obj_typ_prop = null;
		}

		private void pr_v_l_binding_complete(object sender, System.Windows.Forms.BindingCompleteEventArgs e)
		{
			cls_startwerte.p_v_default();
			cls_tb_tag l_tb_tag = null;
			System.Windows.Forms.Binding l_binding = null;
			System.Windows.Forms.TextBox l_tb = null;
			System.Windows.Forms.DateTimePicker l_dtp = null;
			ns_bits_controls.uc_cob_liste l_cob = null;
			System.Type l_obj_typ = null;
			System.Reflection.PropertyInfo l_obj_typ_prop = null;

			if (sender.GetType() != typeof(System.Windows.Forms.Binding)) { goto weiter; }
			l_binding = sender as System.Windows.Forms.Binding;
			if (l_binding.Control.GetType() == typeof(System.Windows.Forms.TextBox))
			{
				l_tb = null;
				l_tb = l_binding.Control as System.Windows.Forms.TextBox;
				if (l_tb.Tag == null) { goto weiter; }
				if (l_tb.Tag.GetType() != typeof(cls_tb_tag)) { goto weiter; }
				l_tb_tag = null;
				l_tb_tag = l_tb.Tag as cls_tb_tag;
			}
			else if (l_binding.Control.GetType() == typeof(System.Windows.Forms.DateTimePicker))
			{
				l_dtp = null;
				l_dtp = l_binding.Control as System.Windows.Forms.DateTimePicker;
				if (l_dtp.Tag == null) { goto weiter; }
				if (l_dtp.Tag.GetType() != typeof(cls_tb_tag)) { goto weiter; }
				l_tb_tag = null;
				l_tb_tag = l_dtp.Tag as cls_tb_tag;
			}
			else if (l_binding.Control.GetType() == typeof(ns_bits_controls.uc_cob_liste))
			{
				l_cob = null;
				l_cob = l_binding.Control as ns_bits_controls.uc_cob_liste;
				if (l_cob.Tag == null) { goto weiter; }
				if (l_cob.Tag.GetType() != typeof(cls_tb_tag)) { goto weiter; }
				l_tb_tag = null;
				l_tb_tag = l_cob.Tag as cls_tb_tag;
			}

			if (l_tb_tag == null) { goto weiter; }
			l_obj_typ = null;
			l_obj_typ = l_tb_tag.p_zgf_binding_objekt.GetType();

			if (l_obj_typ == null) { goto weiter; }
			l_obj_typ_prop = null;
			l_obj_typ_prop = l_obj_typ.GetProperty(l_tb_tag.p_zgf_variablenname);

			if (l_obj_typ_prop == null) { goto weiter; }

			if (l_tb != null)
			{
				if (l_tb_tag.p_zgf_variablenname != "ID")
				{
					try
					{
						l_obj_typ_prop.SetValue(l_tb_tag.p_zgf_binding_objekt, l_tb.Text);
					}
					catch { }
				}
			}
			else if (l_dtp != null)
			{
				try
				{
					l_obj_typ_prop.SetValue(l_tb_tag.p_zgf_binding_objekt, System.Convert.ToDateTime(l_dtp.Text));
				}
				catch { }
			}
			else if (l_cob != null)
			{
				try
				{
					if (l_obj_typ == typeof(s2industries.ZUGFeRD.InvoiceDescriptor))
					{
						if (l_obj_typ_prop.Name == "Type")
						{
							if (string.IsNullOrEmpty(l_cob.p_text))
							{
								l_cob.p_text = "Unbekannt";
								l_obj_typ_prop.SetValue(l_tb_tag.p_zgf_binding_objekt, System.Enum.Parse(typeof(s2industries.ZUGFeRD.InvoiceType), "Unknown", false));
							}
							else
							{
								if (l_cob.p_text == "Unbekannt")
								{
									l_obj_typ_prop.SetValue(l_tb_tag.p_zgf_binding_objekt, System.Enum.Parse(typeof(s2industries.ZUGFeRD.InvoiceType), "Unknown", false));
								}
								else
								{
									l_obj_typ_prop.SetValue(l_tb_tag.p_zgf_binding_objekt, System.Enum.Parse(typeof(s2industries.ZUGFeRD.InvoiceType), l_cob.p_text, false));
								}
							}
						}
						else if (l_obj_typ_prop.Name == "Currency")
						{
							if (string.IsNullOrEmpty(l_cob.p_text))
							{
								l_cob.p_text = "Unknown";
								l_obj_typ_prop.SetValue(l_tb_tag.p_zgf_binding_objekt, System.Enum.Parse(typeof(s2industries.ZUGFeRD.CurrencyCodes), "Unknown", false));
							}
							else
							{
								l_obj_typ_prop.SetValue(l_tb_tag.p_zgf_binding_objekt, System.Enum.Parse(typeof(s2industries.ZUGFeRD.CurrencyCodes), l_cob.p_text, false));
							}
						}
					}
				}
				catch { }
			}

		weiter:;

			l_tb_tag = null;
			l_binding = null;
			l_tb = null;
			l_dtp = null;
			l_cob = null;
			l_obj_typ = null;
			l_obj_typ_prop = null;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btn_schliessen = new System.Windows.Forms.Button();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.spc_vertikal = new System.Windows.Forms.SplitContainer();
			this.tlp_treeview = new System.Windows.Forms.TableLayoutPanel();
			this.trv = new System.Windows.Forms.TreeView();
			this.tlp_tabcontrol = new System.Windows.Forms.TableLayoutPanel();
			this.tabs = new System.Windows.Forms.TabControl();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.btn_hinzufuegen = new System.Windows.Forms.Button();
			this.btn_entfernen = new System.Windows.Forms.Button();
			this.btn_clean = new System.Windows.Forms.Button();
			this.btn_trash = new System.Windows.Forms.Button();
			this.btn_bearbeiten = new System.Windows.Forms.Button();
			this.btn_rauf = new System.Windows.Forms.Button();
			this.btn_runter = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spc_vertikal)).BeginInit();
			this.spc_vertikal.Panel1.SuspendLayout();
			this.spc_vertikal.Panel2.SuspendLayout();
			this.spc_vertikal.SuspendLayout();
			this.tlp_treeview.SuspendLayout();
			this.tlp_tabcontrol.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(784, 461);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.btn_schliessen, 1, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(11, 425);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(762, 25);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// btn_schliessen
			// 
			this.btn_schliessen.AutoSize = true;
			this.btn_schliessen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_schliessen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_schliessen.Location = new System.Drawing.Point(676, 1);
			this.btn_schliessen.Margin = new System.Windows.Forms.Padding(1);
			this.btn_schliessen.MinimumSize = new System.Drawing.Size(85, 0);
			this.btn_schliessen.Name = "btn_schliessen";
			this.btn_schliessen.Size = new System.Drawing.Size(85, 23);
			this.btn_schliessen.TabIndex = 0;
			this.btn_schliessen.Text = "Schliessen";
			this.btn_schliessen.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.Controls.Add(this.spc_vertikal, 0, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(11, 11);
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(1);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(762, 412);
			this.tableLayoutPanel3.TabIndex = 1;
			// 
			// spc_vertikal
			// 
			this.spc_vertikal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spc_vertikal.Location = new System.Drawing.Point(1, 1);
			this.spc_vertikal.Margin = new System.Windows.Forms.Padding(1);
			this.spc_vertikal.Name = "spc_vertikal";
			// 
			// spc_vertikal.Panel1
			// 
			this.spc_vertikal.Panel1.Controls.Add(this.tlp_treeview);
			this.spc_vertikal.Panel1.Margin = new System.Windows.Forms.Padding(1);
			// 
			// spc_vertikal.Panel2
			// 
			this.spc_vertikal.Panel2.Controls.Add(this.tlp_tabcontrol);
			this.spc_vertikal.Panel2.Margin = new System.Windows.Forms.Padding(1);
			this.spc_vertikal.Size = new System.Drawing.Size(760, 410);
			this.spc_vertikal.SplitterDistance = 259;
			this.spc_vertikal.TabIndex = 0;
			// 
			// tlp_treeview
			// 
			this.tlp_treeview.AutoSize = true;
			this.tlp_treeview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlp_treeview.ColumnCount = 1;
			this.tlp_treeview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_treeview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlp_treeview.Controls.Add(this.trv, 0, 0);
			this.tlp_treeview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_treeview.Location = new System.Drawing.Point(0, 0);
			this.tlp_treeview.Margin = new System.Windows.Forms.Padding(1);
			this.tlp_treeview.Name = "tlp_treeview";
			this.tlp_treeview.RowCount = 1;
			this.tlp_treeview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_treeview.Size = new System.Drawing.Size(259, 410);
			this.tlp_treeview.TabIndex = 0;
			// 
			// trv
			// 
			this.trv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trv.HotTracking = true;
			this.trv.Location = new System.Drawing.Point(1, 1);
			this.trv.Margin = new System.Windows.Forms.Padding(1);
			this.trv.Name = "trv";
			this.trv.Size = new System.Drawing.Size(257, 408);
			this.trv.TabIndex = 0;
			// 
			// tlp_tabcontrol
			// 
			this.tlp_tabcontrol.AutoSize = true;
			this.tlp_tabcontrol.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlp_tabcontrol.ColumnCount = 2;
			this.tlp_tabcontrol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlp_tabcontrol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_tabcontrol.Controls.Add(this.tabs, 1, 0);
			this.tlp_tabcontrol.Controls.Add(this.tableLayoutPanel4, 0, 0);
			this.tlp_tabcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_tabcontrol.Location = new System.Drawing.Point(0, 0);
			this.tlp_tabcontrol.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
			this.tlp_tabcontrol.Name = "tlp_tabcontrol";
			this.tlp_tabcontrol.RowCount = 1;
			this.tlp_tabcontrol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_tabcontrol.Size = new System.Drawing.Size(497, 410);
			this.tlp_tabcontrol.TabIndex = 0;
			// 
			// tabs
			// 
			this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabs.Location = new System.Drawing.Point(35, 1);
			this.tabs.Margin = new System.Windows.Forms.Padding(1);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(461, 408);
			this.tabs.TabIndex = 0;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.Controls.Add(this.btn_hinzufuegen, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.btn_entfernen, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.btn_clean, 0, 5);
			this.tableLayoutPanel4.Controls.Add(this.btn_trash, 0, 6);
			this.tableLayoutPanel4.Controls.Add(this.btn_bearbeiten, 0, 4);
			this.tableLayoutPanel4.Controls.Add(this.btn_rauf, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.btn_runter, 0, 3);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(1, 1);
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(1);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 8;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(32, 408);
			this.tableLayoutPanel4.TabIndex = 1;
			// 
			// btn_hinzufuegen
			// 
			this.btn_hinzufuegen.AutoSize = true;
			this.btn_hinzufuegen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_hinzufuegen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_hinzufuegen.Image = global::ns_er_viewer.Properties.Resources.plus_transparent_22x22_png;
			this.btn_hinzufuegen.Location = new System.Drawing.Point(1, 1);
			this.btn_hinzufuegen.Margin = new System.Windows.Forms.Padding(1);
			this.btn_hinzufuegen.Name = "btn_hinzufuegen";
			this.btn_hinzufuegen.Size = new System.Drawing.Size(30, 28);
			this.btn_hinzufuegen.TabIndex = 0;
			this.btn_hinzufuegen.UseVisualStyleBackColor = true;
			// 
			// btn_entfernen
			// 
			this.btn_entfernen.AutoSize = true;
			this.btn_entfernen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_entfernen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_entfernen.Image = global::ns_er_viewer.Properties.Resources.minus_transparent_22x22_png;
			this.btn_entfernen.Location = new System.Drawing.Point(1, 31);
			this.btn_entfernen.Margin = new System.Windows.Forms.Padding(1);
			this.btn_entfernen.Name = "btn_entfernen";
			this.btn_entfernen.Size = new System.Drawing.Size(30, 28);
			this.btn_entfernen.TabIndex = 1;
			this.btn_entfernen.UseVisualStyleBackColor = true;
			// 
			// btn_clean
			// 
			this.btn_clean.AutoSize = true;
			this.btn_clean.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_clean.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_clean.Image = global::ns_er_viewer.Properties.Resources.clean_24x24_02_trans_png;
			this.btn_clean.Location = new System.Drawing.Point(1, 153);
			this.btn_clean.Margin = new System.Windows.Forms.Padding(1);
			this.btn_clean.Name = "btn_clean";
			this.btn_clean.Size = new System.Drawing.Size(30, 30);
			this.btn_clean.TabIndex = 2;
			this.btn_clean.UseVisualStyleBackColor = true;
			// 
			// btn_trash
			// 
			this.btn_trash.AutoSize = true;
			this.btn_trash.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_trash.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_trash.Image = global::ns_er_viewer.Properties.Resources.trash_24x24_02_trans_png;
			this.btn_trash.Location = new System.Drawing.Point(1, 185);
			this.btn_trash.Margin = new System.Windows.Forms.Padding(1);
			this.btn_trash.Name = "btn_trash";
			this.btn_trash.Size = new System.Drawing.Size(30, 30);
			this.btn_trash.TabIndex = 3;
			this.btn_trash.UseVisualStyleBackColor = true;
			// 
			// btn_bearbeiten
			// 
			this.btn_bearbeiten.AutoSize = true;
			this.btn_bearbeiten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_bearbeiten.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_bearbeiten.Image = global::ns_er_viewer.Properties.Resources.bearbeiten_24x24_06_trans_png;
			this.btn_bearbeiten.Location = new System.Drawing.Point(1, 121);
			this.btn_bearbeiten.Margin = new System.Windows.Forms.Padding(1);
			this.btn_bearbeiten.Name = "btn_bearbeiten";
			this.btn_bearbeiten.Size = new System.Drawing.Size(30, 30);
			this.btn_bearbeiten.TabIndex = 4;
			this.btn_bearbeiten.UseVisualStyleBackColor = true;
			// 
			// btn_rauf
			// 
			this.btn_rauf.AutoSize = true;
			this.btn_rauf.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_rauf.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_rauf.Image = global::ns_er_viewer.Properties.Resources.rauf_transparent_22x22_png;
			this.btn_rauf.Location = new System.Drawing.Point(1, 61);
			this.btn_rauf.Margin = new System.Windows.Forms.Padding(1);
			this.btn_rauf.Name = "btn_rauf";
			this.btn_rauf.Size = new System.Drawing.Size(30, 28);
			this.btn_rauf.TabIndex = 5;
			this.btn_rauf.UseVisualStyleBackColor = true;
			// 
			// btn_runter
			// 
			this.btn_runter.AutoSize = true;
			this.btn_runter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_runter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_runter.Image = global::ns_er_viewer.Properties.Resources.runter_transparent_22x22_png;
			this.btn_runter.Location = new System.Drawing.Point(1, 91);
			this.btn_runter.Margin = new System.Windows.Forms.Padding(1);
			this.btn_runter.Name = "btn_runter";
			this.btn_runter.Size = new System.Drawing.Size(30, 28);
			this.btn_runter.TabIndex = 6;
			this.btn_runter.UseVisualStyleBackColor = true;
			// 
			// frm_rechnung_erstellen_03
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 461);
			this.Controls.Add(this.tableLayoutPanel1);
			this.MinimumSize = new System.Drawing.Size(800, 500);
			this.Name = "frm_rechnung_erstellen_03";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "frm_rechnung_erstellen_03";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.spc_vertikal.Panel1.ResumeLayout(false);
			this.spc_vertikal.Panel1.PerformLayout();
			this.spc_vertikal.Panel2.ResumeLayout(false);
			this.spc_vertikal.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spc_vertikal)).EndInit();
			this.spc_vertikal.ResumeLayout(false);
			this.tlp_treeview.ResumeLayout(false);
			this.tlp_tabcontrol.ResumeLayout(false);
			this.tlp_tabcontrol.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion


		private void pr_v_frm_bring_to_front()
		{
			cls_startwerte.p_v_default();

			try
			{
				if (this.WindowState != System.Windows.Forms.FormWindowState.Normal) { this.WindowState = System.Windows.Forms.FormWindowState.Normal; }
			}
			catch (System.Exception err)
			{
				cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", 1));
			}

			this.BringToFront();
			this.Focus();
		}


		private void pr_v_buttons_aktivieren(bool l_buttons_aktivieren)
		{
			this.btn_hinzufuegen.Enabled = l_buttons_aktivieren;
			this.btn_entfernen.Enabled = l_buttons_aktivieren;
			this.btn_rauf.Enabled = l_buttons_aktivieren;
			this.btn_runter.Enabled = l_buttons_aktivieren;
			this.btn_bearbeiten.Enabled = l_buttons_aktivieren;
		}


		private System.Windows.Forms.TextBox pr_f_tb_aus_tabpage(System.Windows.Forms.TabPage l_tabpage, string l_tb_name)
		{
			cls_startwerte.p_v_default();
			cls_tn_tp_tag l_tag = null;
			System.Windows.Forms.TabPage l_tp_akt = null;
			object l_akt_tp_tag = null;
			string l_wert = null;
			System.Windows.Forms.TextBox l_erg = null;
			int l_line = 0;
		#region 1. try
			l_erg = null;

			for (byte l_try = 1; l_try <= 1; l_try++)
			{
				cls_statics.p_eigenschaften.p_dummy = "hier nicht";
				l_line++; if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_line)); }
				if (cls_statics.p_eigenschaften.p_stop) { break; }
				l_line++; if (string.IsNullOrEmpty(l_tb_name)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_line)); }
				if (cls_statics.p_eigenschaften.p_stop) { break; }
			}

			if (cls_statics.p_eigenschaften.p_stop) { goto eof; }

			l_tp_akt = null;
			if (l_tabpage == null) { l_tp_akt = this.tabs.SelectedTab; }
			else { l_tp_akt = l_tabpage; }

			if (l_tp_akt == null) { goto eof; }

			l_akt_tp_tag = null;
			l_akt_tp_tag = l_tp_akt.Tag;

			if (l_akt_tp_tag == null) { goto eof; }
			if (l_akt_tp_tag.GetType() != typeof(cls_tn_tp_tag)) { goto eof; }
			l_tag = null;
			l_tag = l_akt_tp_tag as cls_tn_tp_tag;

			if (l_tag.p_tlp == null) { goto eof; }

			foreach (System.Windows.Forms.Control l_control in l_tag.p_tlp.Controls)
			{
				l_wert = string.Empty;
				l_wert = l_control.Name;

				if (!l_control.Name.StartsWith("tb_")) { continue; }
				if (!l_control.Name.EndsWith(l_tb_name)) { continue; }
				if (l_control.GetType() != typeof(System.Windows.Forms.TextBox)) { continue; }

				l_erg = l_control as System.Windows.Forms.TextBox;
				break;
			}

			#endregion
		eof:;

			l_tag = null;
			l_tp_akt = null;
			l_akt_tp_tag = null;

			return l_erg;
		}

        private ns_bits_controls.uc_dgv pr_f_uc_dgv_aus_tabpage(System.Windows.Forms.TabPage l_tabpage, string l_dgv_name_ends_with = "")
        {
            cls_startwerte.p_v_default();
            cls_tn_tp_tag l_tag = null;
            System.Windows.Forms.TabPage l_tp_akt = null;
            object l_akt_tp_tag = null;
            ns_bits_controls.uc_dgv l_erg = null;
            int l_line = 0;
            #region 1. try
            l_erg = null;

            for (byte l_try = 1; l_try <= 1; l_try++)
            {
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                l_line++; if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_line)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }

            if (cls_statics.p_eigenschaften.p_stop) { goto eof; }

            l_tp_akt = null;
            if (l_tabpage == null) { l_tp_akt = this.tabs.SelectedTab; }
            else { l_tp_akt = l_tabpage; }

            if (l_tp_akt == null) { goto eof; }

            l_akt_tp_tag = null;
            l_akt_tp_tag = l_tp_akt.Tag;

            if (l_akt_tp_tag == null) { goto eof; }
            if (l_akt_tp_tag.GetType() != typeof(cls_tn_tp_tag)) { goto eof; }
            l_tag = null;
            l_tag = l_akt_tp_tag as cls_tn_tp_tag;

            if (l_tag.p_tlp == null) { goto eof; }

            foreach (System.Windows.Forms.Control l_control in l_tag.p_tlp.Controls)
            {
                if (!l_control.Name.StartsWith("dgv_")) { continue; }
                if (!string.IsNullOrEmpty(l_dgv_name_ends_with)) { if (!l_control.Name.EndsWith(l_dgv_name_ends_with)) { continue; } }

                if (l_control.GetType() != typeof(ns_bits_controls.uc_dgv)) { continue; }

                l_erg = l_control as ns_bits_controls.uc_dgv;
                break;
            }

            #endregion
            eof:;

            l_tag = null;
            l_tp_akt = null;
            l_akt_tp_tag = null;

            return l_erg;
        }
    }
}
