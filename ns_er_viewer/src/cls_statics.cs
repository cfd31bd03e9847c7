/*
 * Two plain carrier classes for building bound input rows. cls_tb_tag pairs an object with a
 * variable name. cls_uebergabe_elemente bundles what a row helper needs: the target panel, the row
 * index, the label text, and two object/property-name pairs.
 */
using System;
using System.Windows.Forms;

namespace ns_er_viewer
{
  internal class cls_tb_tag
  {
    internal object p_zgf_binding_objekt { get; set; } = null;
    internal string p_zgf_variablenname { get; set; } = null;

    internal cls_tb_tag()
    {
      p_zgf_binding_objekt = null;
      p_zgf_variablenname = null;
    }
  }

  /// <summary>
  /// The tab page builders fill this field by field and hand the whole object to the row helpers.
  /// p_row_zaehler is the panel row the label and input go into. In the shown callers, p_enum_typ
  /// is set only for the combo box row.
  /// </summary>
  internal class cls_uebergabe_elemente
  {
    internal TableLayoutPanel p_tlp { get; set; } = null;
    internal Type p_enum_typ { get; set; } = null;

    internal object p_binding_objekt { get; set; } = null;
    internal object p_zgf_binding_objekt { get; set; } = null;

    internal string p_lbl_text { get; set; } = null;
    internal string p_binding_variablenname { get; set; } = null;
    internal string p_zgf_binding_variablenname { get; set; } = null;

    internal int p_row_zaehler { get; set; } = 0;

    internal cls_uebergabe_elemente()
    {
      p_tlp = null;
      p_binding_objekt = null;
      p_zgf_binding_objekt = null;
      p_lbl_text = null;
      p_binding_variablenname = null;
      p_zgf_binding_variablenname = null;
      p_row_zaehler = 0;
    }
  }
}
