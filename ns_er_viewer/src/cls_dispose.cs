/*
 * Disposes framework objects one at a time. Each helper takes an object and returns at once when
 * it is null. Otherwise it calls Dispose inside a try, passes any exception to cls_try.p_f_err and
 * stores the result in the shared flag cls_statics.p_eigenschaften.p_stop. Ten helpers return null
 * so that a caller can write x = helper(x) and drop its reference in one step. The seven for
 * DataTable, DataColumn, StreamWriter, StreamReader, Stream, XmlReader and Task return the same
 * object, now disposed. The Firebird transaction helper also rolls back before disposing unless
 * the isolation level is ReadCommitted.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Net;
using System.Windows.Forms;

namespace ns_er_viewer
{
    internal class cls_dispose
    {
        internal static BindingSource p_f_dispose_binding_source(BindingSource l_binding_source)
        {
            // i_err is never incremented here, so the error text passed on is always "0"; the
            // helpers that increment it before Dispose pass "1" instead.
            int i_err = 0;
            // A null argument comes straight back, so the call does nothing and leaves p_stop as
            // it was.
            if ((l_binding_source == null))
            {
                return l_binding_source;
            }

            try
            {
                l_binding_source.Dispose();
            }
            catch (Exception ex)
            {
                // The exception is not rethrown: p_stop takes whatever cls_try.p_f_err returns,
                // and the method goes on to clear the reference.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            // Setting the parameter to null changes only the local copy; the caller drops its own
            // reference by assigning the result, as in bs = p_f_dispose_binding_source(bs).
            l_binding_source = null;
            return l_binding_source;
        }
        internal static DataSet p_f_dispose_dataset(DataSet l_dataset)
        {
            int i_err = 0;
            if ((l_dataset == null))
            {
                return l_dataset;
            }

            try
            {
                // The same pattern applies as for the BindingSource: a failing Dispose is
                // reported, and null is still returned afterwards.
                l_dataset.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            l_dataset = null;
            return l_dataset;
        }
        internal static DataTable p_f_dispose_datatable(DataTable l_tabelle)
        {
            int i_err = 0;
            if ((l_tabelle == null))
            {
                return l_tabelle;
            }

            try
            {
                // i_err becomes 1 before Dispose, so a failure here is reported with the text "1".
                i_err += 1;
                l_tabelle.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            // The disposed table itself is returned, not null, so a caller that assigns the result
            // still holds a disposed object and must not use it further.
            return l_tabelle;
        }
        internal static DataColumn p_f_dispose_datacolumn(DataColumn l_datacolumn)
        {
            int i_err = 0;
            if ((l_datacolumn == null))
            {
                return l_datacolumn;
            }

            try
            {
                i_err += 1;
                l_datacolumn.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            // As with the table helper, the disposed column comes back rather than null.
            return l_datacolumn;
        }
        internal static System.IO.StreamWriter p_f_dispose_streamwriter(System.IO.StreamWriter l_stream_writer)
        {
            int i_err = 0;
            if ((l_stream_writer == null))
            {
                return l_stream_writer;
            }

            try
            {
                i_err += 1;
                // Disposing a StreamWriter flushes it and closes the stream it writes to, unless
                // it was created to leave that stream open.
                l_stream_writer.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            return l_stream_writer;
        }
        internal static System.IO.StreamReader p_f_dispose_streamreader(System.IO.StreamReader l_stream_reader)
        {
            int i_err = 0;
            if ((l_stream_reader == null))
            {
                return l_stream_reader;
            }

            try
            {
                i_err += 1;
                // Disposing the reader also closes its underlying stream unless it was created to
                // leave it open.
                l_stream_reader.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            return l_stream_reader;
        }
        internal static System.IO.Stream p_f_dispose_stream(System.IO.Stream l_stream)
        {
            int i_err = 0;
            if ((l_stream == null))
            {
                return l_stream;
            }

            try
            {
                i_err += 1;
                // Any Stream subclass goes through here, and an exception from its Dispose ends up
                // in p_stop instead of reaching the caller.
                l_stream.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            return l_stream;
        }
        internal static System.Xml.XmlReader p_f_dispose_xmlreader(System.Xml.XmlReader l_xml_reader)
        {
            int i_err = 0;
            if ((l_xml_reader == null))
            {
                return l_xml_reader;
            }

            try
            {
                i_err += 1;
                // Whether disposing the XmlReader also closes its input depends on the CloseInput
                // setting the reader was created with.
                l_xml_reader.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            return l_xml_reader;
        }
        internal static System.Threading.Tasks.Task p_f_dispose_task(System.Threading.Tasks.Task l_task)
        {
            int i_err = 0;
            if ((l_task == null))
            {
                return l_task;
            }

            try
            {
                i_err += 1;
                // Task.Dispose throws InvalidOperationException when the task has not completed;
                // that case is caught and reported like any other failure.
                l_task.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            return l_task;
        }
        internal static FbTransaction p_f_dispose_fb_transaction(FbTransaction l_fb_transaction)
        {
            int i_err = 0;
            if (l_fb_transaction is null)
            {
                return l_fb_transaction;
            }

            // Any isolation level other than ReadCommitted brings a warning box and a rollback
            // before Dispose; a ReadCommitted transaction is disposed with no explicit rollback
            // here.
            if ((l_fb_transaction.IsolationLevel == IsolationLevel.ReadCommitted) == false)
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Transaction wurde rückgängig gemacht (Rollback).", true, null, true);
                // Rollback runs outside the try block, so an exception it throws reaches the
                // caller and Dispose is not reached.
                l_fb_transaction.Rollback();
            }

            try
            {
                l_fb_transaction.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            l_fb_transaction = null;
            return l_fb_transaction;
        }
        internal static FbCommand p_f_dispose_fb_command(FbCommand l_fb_command)
        {
            int i_err = 0;
            if (l_fb_command is null)
            {
                return l_fb_command;
            }

            try
            {
                // Disposing the command does not close its connection; the connection has its own
                // helper below.
                l_fb_command.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            l_fb_command = null;
            return l_fb_command;
        }
        internal static FbConnection p_f_dispose_fb_connection(FbConnection l_fb_connection)
        {
            int i_err = 0;
            if (l_fb_connection is null)
            {
                return l_fb_connection;
            }

            try
            {
                // Disposing the connection also closes it if it is still open.
                l_fb_connection.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            l_fb_connection = null;
            return l_fb_connection;
        }
        internal static FbDataAdapter p_f_dispose_fb_data_adapter(FbDataAdapter l_fb_data_adapter)
        {
            int i_err = 0;
            if (l_fb_data_adapter is null)
            {
                return l_fb_data_adapter;
            }

            try
            {
                l_fb_data_adapter.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            l_fb_data_adapter = null;
            return l_fb_data_adapter;
        }
        internal static FbDataReader p_f_dispose_fb_datareader(FbDataReader l_fb_datareader)
        {
            int i_err = 0;
            if (l_fb_datareader is null)
            {
                return l_fb_datareader;
            }

            try
            {
                // Disposing the reader closes it; the connection closes with it only if the
                // command ran with CommandBehavior.CloseConnection.
                l_fb_datareader.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            l_fb_datareader = null;
            return l_fb_datareader;
        }
        internal static System.Diagnostics.Process p_f_dispose_process(System.Diagnostics.Process l_process)
        {
            int i_err = 0;
            if ((l_process == null))
            {
                return l_process;
            }

            try
            {
                // Disposing the Process object frees only its handle and resources; it does not
                // end the process that was started.
                l_process.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            l_process = null;
            return l_process;
        }
        internal static WebClient p_f_dispose_web_client(WebClient l_webclient)
        {
            int i_err = 0;
            if (l_webclient is null)
            {
                return l_webclient;
            }

            try
            {
                l_webclient.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            l_webclient = null;
            return l_webclient;
        }
        internal static HttpWebResponse p_f_dispose_web_response(HttpWebResponse l_web_response)
        {
            int i_err = 0;
            if (l_web_response is null)
            {
                return l_web_response;
            }

            try
            {
                // Disposing the response also closes its response stream.
                l_web_response.Dispose();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            l_web_response = null;
            return l_web_response;
        }
    }
}
