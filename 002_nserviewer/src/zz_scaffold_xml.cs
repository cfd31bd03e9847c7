// TEMPORARY scaffold (open-invoice developer): each line goes when its real class is written
namespace ns_er_viewer { class cls_tabelle{} class cls_typ_date{} class cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE{} class cls_liste_cls_tabellen{} class cls_BG_ITEM_ATTRIBUTE{} class cls_BG_99_THIRD_PARTY_PAYMENT{} }
