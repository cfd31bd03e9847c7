/*
 * Logs the exception via cls_try.p_f_err with the given message and file-write flag, shows its
 * message in a warning box, then returns the same exception object.
 */
using System;

namespace ns_er_viewer
{
    class cls_exception
    {
        // ------------------------------------------------------------------------
        internal static Exception p_f_exception(Exception l_exception, bool l_datei_schreiben, string l_meldung)
        {
            cls_try.p_f_err(l_exception, false, l_datei_schreiben, false, l_meldung);
            cls_msgbox.p_f_frm_msgbox_warnung_ok(l_exception.Message, true, null, true);
            return l_exception;
        }
    }
}
