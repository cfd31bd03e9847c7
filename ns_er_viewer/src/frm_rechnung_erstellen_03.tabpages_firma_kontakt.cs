/*
 * Builds two kinds of tab page for the invoice form: a company page and a contact page, for either
 * the seller or the buyer. Each page is a TableLayoutPanel of labelled inputs. Each builder checks
 * its inputs, reads the page name from the tree node's cls_tn_tp_tag and lays out a fixed grid. It
 * then adds one row per field through pr_v_lbl_tb_erstellen or pr_v_lbl_uc_cob_erstellen, passing
 * the cls_BG_ object and the matching object inside p_zgf_neu with their property names. A failed
 * check sets the shared cls_statics.p_eigenschaften.p_stop flag through cls_stop.p_f_err, and null
 * is returned. On success, the page and panel are written back into the node's tag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using s2industries.ZUGFeRD;

namespace ns_er_viewer
{
  public partial class frm_rechnung_erstellen_03 : Form
  {
    /// <summary>
    /// Returns the company page for a seller or buyer binding object, or null when p_stop is set.
    /// Row layout for a seller: heading 0, name 1, trading name 2, address rows 3 to 9, e-mail 10,
    /// VAT id 11, tax number 12, register number 13, description 14.
    /// </summary>
    private TabPage pr_f_tabpage_elemente_erstellen_company(TreeNode l_treenode, object l_binding_objekt, string l_ueberschrift)
    {
      cls_startwerte.p_v_default();
      cls_BG_04_SELLER l_BG_04_SELLER = null;
      cls_BG_07_BUYER l_BG_07_BUYER = null;
      cls_BG_COMPANY l_BG_COMPANY = null;
      Party l_zgf_party = null;
      LegalOrganization l_zgf_LegalOrganization = null;
      GlobalID l_zgf_globalID = null;
      cls_tn_tp_tag l_tn_tp_tag = null;
      cls_uebergabe_elemente l_uebergabe_elemente = null;
      Type l_type;
      TableLayoutPanel l_tlp_haupt = null;
      string l_tabpage_name;
      TabPage l_tabpage = null;
      int i = 0;
      int j = 0;
      int l_fehler_nr = 0;
      byte l_state = 0;
      byte l_state_2 = 1;
      byte l_state_3 = 1;

      l_tabpage = null;

      // Setting l_state to 1 lets the check loop below run exactly once. l_state_2 starts equal to
      // it and becomes 2 after one pass, so the for acts as a block that break can leave early.
      l_state = (byte)1;

      l_state_2 = (byte)1;
      for (; l_state_2 == l_state; l_state_2++)
      {
        // Each check raises l_fehler_nr first, so every failure reports its own number. Here a
        // null node reports 1, a null binding object 2, a missing tag 3 and an empty page name 4.
        l_fehler_nr++;
        if (l_treenode == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_fehler_nr));
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }

        l_fehler_nr++;
        if (l_binding_objekt == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_fehler_nr));
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }
      }

      l_state_2 = (byte)0;
      // Dropping l_state to 0 makes the build loop condition (1 == 0) false, so no page is made
      // and l_tabpage stays null.
      if (cls_statics.p_eigenschaften.p_stop)
      {
        l_state = (byte)0;
      }

      l_state_3 = 1;
      // Same one-pass loop: it runs once while l_state is 1, and break skips straight to the
      // cleanup and return.
      for (; l_state_3 == l_state; l_state_3++)
      {
        l_BG_04_SELLER = null;
        l_BG_07_BUYER = null;
        l_BG_COMPANY = null;
        l_zgf_party = null;
        l_type = null;

        // The exact runtime type chooses the branch, so only cls_BG_04_SELLER and cls_BG_07_BUYER
        // instances are matched, not other types.
        l_type = l_binding_objekt.GetType();
        if (l_type == typeof(cls_BG_04_SELLER))
        {
          l_BG_04_SELLER = (cls_BG_04_SELLER)l_binding_objekt;
          // Both casts refer to the same object: l_BG_COMPANY is used for the shared fields, and
          // the typed variable later picks the seller or buyer row set.
          l_BG_COMPANY = (cls_BG_COMPANY)l_binding_objekt;
          // The Party inside p_zgf_neu is created on first use, so later rows can bind to it even
          // for a new invoice.
          if (p_zgf_neu.Seller == null)
          {
            p_zgf_neu.Seller = new Party();
          }
          l_zgf_party = p_zgf_neu.Seller;
        }
        else if (l_type == typeof(cls_BG_07_BUYER))
        {
          l_BG_07_BUYER = (cls_BG_07_BUYER)l_binding_objekt;
          l_BG_COMPANY = (cls_BG_COMPANY)l_binding_objekt;
          if (p_zgf_neu.Buyer == null)
          {
            p_zgf_neu.Buyer = new Party();
          }
          l_zgf_party = p_zgf_neu.Buyer;
        }

        l_tn_tp_tag = null;
        l_tabpage_name = string.Empty;
        // The page name is taken only when the tag is exactly a cls_tn_tp_tag. A tag of another
        // type leaves the name empty, which fails the check below with number 4.
        if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
        {
          l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
          l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
        }

        l_fehler_nr++;
        // Checked after the read above because that read already tolerates a null tag; this is
        // where a missing tag stops the build with number 3.
        if (l_treenode.Tag == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_fehler_nr));
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }

        l_fehler_nr++;
        if (string.IsNullOrEmpty(l_tabpage_name))
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_fehler_nr));
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }

        l_tabpage = null;
        l_tabpage = new TabPage();
        l_tlp_haupt = null;
        // The panel is named after the page, and the page gets the same name so both can be found
        // by it.
        l_tlp_haupt = pr_f_tlp_erstellen(l_tabpage_name, null);
        l_tabpage.Controls.Add(l_tlp_haupt);
        l_tabpage.Name = l_tabpage_name;

        l_tlp_haupt.ColumnCount = 2;
        l_tlp_haupt.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        l_tlp_haupt.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        // 16 rows: the loop adds 15 default row styles (j = 1 to 15), and the final percent row
        // below is the 16th. It takes the leftover height, so the field rows stay at their natural
        // size.
        l_tlp_haupt.RowCount = 16;
        for (j = 1; j < l_tlp_haupt.RowCount; j++)
        {
          l_tlp_haupt.RowStyles.Add(new RowStyle());
        }
        j = 0;

        l_tlp_haupt.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

        i = 0;

        // Row 0 holds the heading, so field rows start at i = 1.
        pr_v_tabpage_ueberschrift(l_tlp_haupt, l_ueberschrift, i);

        i++;

        l_uebergabe_elemente = null;
        l_uebergabe_elemente = new cls_uebergabe_elemente();
        l_uebergabe_elemente.p_tlp = l_tlp_haupt;
        l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY;
        l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_party;
        l_uebergabe_elemente.p_binding_variablenname = "name";
        l_uebergabe_elemente.p_lbl_text = "Name";
        l_uebergabe_elemente.p_zgf_binding_variablenname = "Name";
        l_uebergabe_elemente.p_row_zaehler = i;
        pr_v_lbl_tb_erstellen(l_uebergabe_elemente);

        i++;

        // The LegalOrganization is created and attached only when it is missing. It is then read
        // back from the party, so the row binds to the instance the party actually holds.
        l_zgf_LegalOrganization = l_zgf_party.SpecifiedLegalOrganization;
        if (l_zgf_LegalOrganization == null)
        {
          l_zgf_LegalOrganization = new LegalOrganization();
          l_zgf_party.SpecifiedLegalOrganization = l_zgf_LegalOrganization;
          l_zgf_LegalOrganization = l_zgf_party.SpecifiedLegalOrganization;
        }

        l_uebergabe_elemente = null;
        l_uebergabe_elemente = new cls_uebergabe_elemente();
        l_uebergabe_elemente.p_tlp = l_tlp_haupt;
        l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY;
        l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_LegalOrganization;
        l_uebergabe_elemente.p_binding_variablenname = "trading_name";
        l_uebergabe_elemente.p_lbl_text = "Handelsname";
        l_uebergabe_elemente.p_zgf_binding_variablenname = "TradingBusinessName";
        l_uebergabe_elemente.p_row_zaehler = i;
        pr_v_lbl_tb_erstellen(l_uebergabe_elemente);

        // Only the seller rows pass a zgf object for the address fields; the buyer branch below
        // uses the shorter overloads without one.
        if (l_BG_04_SELLER != null)
        {
          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          // Address rows bind to the nested BG_05_POSTAL_ADDRESS object, while the zgf side stays
          // the Party itself.
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY.BG_05_POSTAL_ADDRESS;
          l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_party;
          l_uebergabe_elemente.p_binding_variablenname = "address_line_1";
          l_uebergabe_elemente.p_lbl_text = "Strasse";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "Street";
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY.BG_05_POSTAL_ADDRESS;
          l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_party;
          l_uebergabe_elemente.p_binding_variablenname = "address_line_2";
          l_uebergabe_elemente.p_lbl_text = "Strasse 2";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "ContactName";
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY.BG_05_POSTAL_ADDRESS;
          l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_party;
          l_uebergabe_elemente.p_binding_variablenname = "address_line_3";
          l_uebergabe_elemente.p_lbl_text = "Strasse 3";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "AddressLine3";
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY.BG_05_POSTAL_ADDRESS;
          l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_party;
          l_uebergabe_elemente.p_binding_variablenname = "post_code";
          l_uebergabe_elemente.p_lbl_text = "PLZ";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "Postcode";
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY.BG_05_POSTAL_ADDRESS;
          l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_party;
          l_uebergabe_elemente.p_binding_variablenname = "city";
          l_uebergabe_elemente.p_lbl_text = "Ort";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "City";
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY.BG_05_POSTAL_ADDRESS;
          l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_party;
          l_uebergabe_elemente.p_binding_variablenname = "country_subdivision";
          l_uebergabe_elemente.p_lbl_text = "Bundesland";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "CountrySubdivisionName";
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);

          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY.BG_05_POSTAL_ADDRESS;
          l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_party;
          l_uebergabe_elemente.p_binding_variablenname = "country_code";
          l_uebergabe_elemente.p_lbl_text = "Land";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "Country";
          l_uebergabe_elemente.p_row_zaehler = i;
          // Setting p_enum_typ and calling the combo box helper makes the country a choice from
          // pc_enum.country_code instead of free text.
          l_uebergabe_elemente.p_enum_typ = typeof(pc_enum.country_code);
          pr_v_lbl_uc_cob_erstellen(l_uebergabe_elemente);

          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY;
          // These rows pass no zgf object. Only the cls_BG_COMPANY property is supplied, plus a
          // zgf name or an empty string.
          l_uebergabe_elemente.p_zgf_binding_objekt = null;
          l_uebergabe_elemente.p_binding_variablenname = "electronic_address";
          l_uebergabe_elemente.p_lbl_text = "E-Mail";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "URIID";
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY;
          l_uebergabe_elemente.p_zgf_binding_objekt = null;
          l_uebergabe_elemente.p_binding_variablenname = "vat_identifier";
          l_uebergabe_elemente.p_lbl_text = "Umsatzsteuer-ID";
          l_uebergabe_elemente.p_zgf_binding_variablenname = string.Empty;
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY;
          l_uebergabe_elemente.p_zgf_binding_objekt = null;
          l_uebergabe_elemente.p_binding_variablenname = "tax_registration_identifier";
          l_uebergabe_elemente.p_lbl_text = "Steuernummer";
          l_uebergabe_elemente.p_zgf_binding_variablenname = string.Empty;
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          // Same create-if-missing pattern as the legal organization: the register number row
          // binds to the party's GlobalID, which is created when ID is null.
          l_zgf_globalID = l_zgf_party.ID;
          if (l_zgf_globalID == null)
          {
            l_zgf_globalID = new GlobalID();
            l_zgf_party.ID = l_zgf_globalID;
            l_zgf_globalID = l_zgf_party.ID;
          }

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY;
          l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_globalID;
          l_uebergabe_elemente.p_binding_variablenname = "legal_registration_identifier";
          l_uebergabe_elemente.p_lbl_text = "Handelsregisternr";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "ID";
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
        }
        else if (l_BG_07_BUYER != null)
        {
          // The buyer rows use the positional overloads with only the cls_BG_ object
          // (BG_08_POSTAL_ADDRESS or the company) and no zgf counterpart. Rows 3 to 9 are the
          // address and rows 10 to 12 are e-mail, VAT id and register number.
          i++;
          pr_v_lbl_tb_erstellen(l_tlp_haupt, l_BG_COMPANY.BG_08_POSTAL_ADDRESS, "address_line_1", "Strasse", i);
          i++;
          pr_v_lbl_tb_erstellen(l_tlp_haupt, l_BG_COMPANY.BG_08_POSTAL_ADDRESS, "address_line_2", "Strasse 2", i);
          i++;
          pr_v_lbl_tb_erstellen(l_tlp_haupt, l_BG_COMPANY.BG_08_POSTAL_ADDRESS, "address_line_3", "Strasse 3", i);
          i++;
          pr_v_lbl_tb_erstellen(l_tlp_haupt, l_BG_COMPANY.BG_08_POSTAL_ADDRESS, "post_code", "PLZ", i);
          i++;
          pr_v_lbl_tb_erstellen(l_tlp_haupt, l_BG_COMPANY.BG_08_POSTAL_ADDRESS, "city", "Ort", i);
          i++;
          pr_v_lbl_tb_erstellen(l_tlp_haupt, l_BG_COMPANY.BG_08_POSTAL_ADDRESS, "country_subdivision", "Bundesland", i);
          i++;
          pr_v_lbl_uc_cob_erstellen(l_tlp_haupt, l_BG_COMPANY.BG_08_POSTAL_ADDRESS, typeof(pc_enum.country_code), "country_code", "Land", i);

          i++;
          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY;
          l_uebergabe_elemente.p_zgf_binding_objekt = null;
          l_uebergabe_elemente.p_binding_variablenname = "electronic_address";
          l_uebergabe_elemente.p_lbl_text = "E-Mail";
          l_uebergabe_elemente.p_zgf_binding_variablenname = "URIID";
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          l_uebergabe_elemente = null;
          l_uebergabe_elemente = new cls_uebergabe_elemente();
          l_uebergabe_elemente.p_tlp = l_tlp_haupt;
          l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY;
          l_uebergabe_elemente.p_zgf_binding_objekt = null;
          l_uebergabe_elemente.p_binding_variablenname = "vat_identifier";
          l_uebergabe_elemente.p_lbl_text = "Umsatzsteuer-ID";
          l_uebergabe_elemente.p_zgf_binding_variablenname = string.Empty;
          l_uebergabe_elemente.p_row_zaehler = i;
          pr_v_lbl_tb_erstellen(l_uebergabe_elemente);
          i++;

          // This is the last buyer field at row 12, so the description below lands on row 13 for a
          // buyer and row 14 for a seller.
          pr_v_lbl_tb_erstellen(l_tlp_haupt, l_BG_COMPANY, "legal_registration_identifier", "Handelsregisternr.", i);
        }

        // Shared by both branches: one more row after the last field, still below the 16-row limit
        // (row 14 at most).
        i++;

        l_uebergabe_elemente = null;
        l_uebergabe_elemente = new cls_uebergabe_elemente();
        l_uebergabe_elemente.p_tlp = l_tlp_haupt;
        l_uebergabe_elemente.p_binding_objekt = l_BG_COMPANY;
        l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_party;
        l_uebergabe_elemente.p_binding_variablenname = "zgf_description";
        l_uebergabe_elemente.p_lbl_text = "Weitere Informationen";
        l_uebergabe_elemente.p_zgf_binding_variablenname = "Description";
        l_uebergabe_elemente.p_row_zaehler = i;
        pr_v_lbl_tb_erstellen(l_uebergabe_elemente);

        // Layout is resumed without an immediate pass and then forced once, after all rows exist.
        l_tlp_haupt.ResumeLayout(false);
        l_tlp_haupt.PerformLayout();

        // The same tag object gets the new page and panel and is stored back on the node, so other
        // code reaching the node finds what was built.
        l_tn_tp_tag.p_tabpage = l_tabpage;
        l_tn_tp_tag.p_tlp = l_tlp_haupt;
        l_treenode.Tag = l_tn_tp_tag;
      }

      l_state_3 = 0;

      l_BG_04_SELLER = null;
      l_BG_07_BUYER = null;
      l_BG_COMPANY = null;
      l_tn_tp_tag = null;
      l_type = null;

      l_tlp_haupt = null;

      // Null unless the build loop ran through without a break.
      return l_tabpage;
    }

    /// <summary>
    /// Returns the contact page for a seller or buyer binding object, or null when p_stop is set.
    /// Rows: heading 0, contact person 1, phone 2, e-mail 3, then a filler row 4.
    /// </summary>
    private TabPage pr_f_tabpage_elemente_erstellen_contact(TreeNode l_treenode, object l_binding_objekt, string l_ueberschrift)
    {
      cls_startwerte.p_v_default();
      cls_BG_04_SELLER l_BG_04_SELLER = null;
      cls_BG_07_BUYER l_BG_07_BUYER = null;
      cls_BG_CONTACT l_BG_CONTACT = null;
      Contact l_zgf_contact = null;
      cls_uebergabe_elemente l_uebergabe_elemente = null;
      cls_tn_tp_tag l_tn_tp_tag = null;
      Type l_type = null;
      TableLayoutPanel l_tlp_haupt = null;
      string l_tabpage_name = null;
      TabPage l_tabpage = null;
      int i = 0;
      int j = 0;
      int l_fehler_nr = 0;
      byte l_state = 0;
      byte l_state_2 = 1;
      byte l_state_3 = 1;

      l_tabpage = null;

      l_state = (byte)1;

      // One-pass check block as in the company builder. Here only the node is checked (number 1),
      // so the tag and page-name checks report 2 and 3.
      l_state_2 = (byte)1;
      for (; l_state_2 == l_state; l_state_2++)
      {
        l_fehler_nr++;
        if (l_treenode == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_fehler_nr));
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }
      }

      l_state_2 = (byte)0;
      if (cls_statics.p_eigenschaften.p_stop)
      {
        l_state = (byte)0;
      }

      l_state_3 = 1;
      for (; l_state_3 == l_state; l_state_3++)
      {
        l_BG_04_SELLER = null;
        l_BG_07_BUYER = null;
        l_BG_CONTACT = null;
        l_zgf_contact = null;
        l_type = null;

        // l_binding_objekt is the seller or buyer object, not the contact itself; the contact
        // group is taken from its BG_06_CONTACT or BG_09_CONTACT.
        l_type = l_binding_objekt.GetType();
        if (l_type == typeof(cls_BG_04_SELLER))
        {
          l_BG_04_SELLER = (cls_BG_04_SELLER)l_binding_objekt;
          l_BG_CONTACT = l_BG_04_SELLER.BG_06_CONTACT;
          // The zgf contact is taken from p_zgf_neu as it is. Unlike the Party in the company
          // builder, it is not created here.
          l_zgf_contact = p_zgf_neu.SellerContact;
        }
        else if (l_type == typeof(cls_BG_07_BUYER))
        {
          l_BG_07_BUYER = (cls_BG_07_BUYER)l_binding_objekt;
          l_BG_CONTACT = l_BG_07_BUYER.BG_09_CONTACT;
          l_zgf_contact = p_zgf_neu.BuyerContact;
        }

        l_tn_tp_tag = null;
        l_tabpage_name = string.Empty;
        // Same tag rule as the company builder: the name is read only from an exact cls_tn_tp_tag.
        if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
        {
          l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
          l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
        }

        l_fehler_nr++;
        if (l_treenode.Tag == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_fehler_nr));
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }

        l_fehler_nr++;
        if (string.IsNullOrEmpty(l_tabpage_name))
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_fehler_nr));
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }

        l_tabpage = null;
        l_tabpage = new TabPage();
        l_tlp_haupt = null;
        l_tlp_haupt = pr_f_tlp_erstellen(l_tabpage_name, null);
        l_tabpage.Controls.Add(l_tlp_haupt);
        l_tabpage.Name = l_tabpage_name;

        l_tlp_haupt.ColumnCount = 2;
        l_tlp_haupt.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        l_tlp_haupt.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        // 5 rows: the loop adds 4 default styles (j = 1 to 4), and the percent row below is the
        // fifth, taking the leftover space under the three fields.
        l_tlp_haupt.RowCount = 5;
        for (j = 1; j < l_tlp_haupt.RowCount; j++)
        {
          l_tlp_haupt.RowStyles.Add(new RowStyle());
        }
        j = 0;

        l_tlp_haupt.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

        i = 0;

        pr_v_tabpage_ueberschrift(l_tlp_haupt, l_ueberschrift, i);

        i++;

        l_uebergabe_elemente = null;
        l_uebergabe_elemente = new cls_uebergabe_elemente();
        l_uebergabe_elemente.p_tlp = l_tlp_haupt;
        // Each row pairs a cls_BG_CONTACT property with a Contact property, for example point with
        // Name and telephone_number with PhoneNo.
        l_uebergabe_elemente.p_binding_objekt = l_BG_CONTACT;
        l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_contact;
        l_uebergabe_elemente.p_binding_variablenname = "point";
        l_uebergabe_elemente.p_lbl_text = "Ansprechpartner";
        l_uebergabe_elemente.p_zgf_binding_variablenname = "Name";
        l_uebergabe_elemente.p_row_zaehler = i;
        pr_v_lbl_tb_erstellen(l_uebergabe_elemente);

        i++;

        l_uebergabe_elemente = null;
        l_uebergabe_elemente = new cls_uebergabe_elemente();
        l_uebergabe_elemente.p_tlp = l_tlp_haupt;
        l_uebergabe_elemente.p_binding_objekt = l_BG_CONTACT;
        l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_contact;
        l_uebergabe_elemente.p_binding_variablenname = "telephone_number";
        l_uebergabe_elemente.p_lbl_text = "Telefon";
        l_uebergabe_elemente.p_zgf_binding_variablenname = "PhoneNo";
        l_uebergabe_elemente.p_row_zaehler = i;
        pr_v_lbl_tb_erstellen(l_uebergabe_elemente);

        i++;

        l_uebergabe_elemente = null;
        l_uebergabe_elemente = new cls_uebergabe_elemente();
        l_uebergabe_elemente.p_tlp = l_tlp_haupt;
        l_uebergabe_elemente.p_binding_objekt = l_BG_CONTACT;
        l_uebergabe_elemente.p_zgf_binding_objekt = l_zgf_contact;
        l_uebergabe_elemente.p_binding_variablenname = "email_address";
        l_uebergabe_elemente.p_lbl_text = "E-Mail";
        l_uebergabe_elemente.p_zgf_binding_variablenname = "EmailAddress";
        l_uebergabe_elemente.p_row_zaehler = i;
        pr_v_lbl_tb_erstellen(l_uebergabe_elemente);

        // Layout is completed once, after the last row at index 3 is added.
        l_tlp_haupt.ResumeLayout(false);
        l_tlp_haupt.PerformLayout();

        // Page and panel are stored on the node's tag object, as in the company builder.
        l_tn_tp_tag.p_tabpage = l_tabpage;
        l_tn_tp_tag.p_tlp = l_tlp_haupt;
        l_treenode.Tag = l_tn_tp_tag;
      }

      l_state_3 = 0;

      l_BG_04_SELLER = null;
      l_BG_07_BUYER = null;
      l_BG_CONTACT = null;
      l_uebergabe_elemente = null;
      l_tn_tp_tag = null;
      l_type = null;

      l_tlp_haupt = null;

      // Null when any check stopped the build, otherwise the finished page.
      return l_tabpage;
    }
  }
}
