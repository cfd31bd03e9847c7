/*
 * Decides whether the program may run. It reads a license file, splits its first code line on '-'
 * and checks each segment against the local machine and against fixed codes.
 * p_f_lizenz_ist_gueltig drives the whole path: it reads a processor id and a network adapter MAC
 * through WMI and builds a randomized request code from them for its error messages. It then calls
 * the private checkers for program version, license type, hardware number, module set and optional
 * session count, in that order. The checkers write their findings into
 * cls_statics.p_eigenschaften, and every step tests the shared p_stop flag, which any helper may
 * set to abandon the check. For the Person license type, a text file is also downloaded over HTTPS
 * or FTP and must contain the full license line.
 */
using System;
using System.Management;
using System.Collections.Generic;

namespace ns_er_viewer
{
   internal class cls_lizensierung
   {
      /// <summary>
      /// Shared random source plus the character codes of 'A' and 'Z'. p_f_lizenz_ist_gueltig sets
      /// all three before the request code is built, and pr_f_zufallsbuchstabe_a_z_char relies on
      /// that order; used before that, its try block catches the failure and it returns a space.
      /// </summary>
      static private System.Random pr_random { get; set; }
      static private int pr_a_int { get; set; }
      static private int pr_z_int { get; set; }

      /// <summary>
      /// Returns true only when every segment check passes and, for Person licenses, the online
      /// comparison also succeeds; Rechner licenses pass without network access. Most failures show
      /// a message through cls_msgbox or cls_meldungen. It returns false silently when p_stop is
      /// set, when the license file reads as null, or when a Person license finds no internet
      /// connection.
      /// </summary>
      internal static bool p_f_lizenz_ist_gueltig()
      {
         cls_startwerte.p_v_default();

         List<string> lo_lizenz_datei = null;
         string[] lt_lizenz_code = null;
         string[] lt_lizenz_code_2 = null;
         string l_meldung = "";

         string l_hardware = "";
         bool l_lizenz_check_ok = false;

         string l_lizenz_anfrage_code = "";
         bool l_datei_exist = false;

         string l_lizenz_programm_version = "";
         string l_lizenz_lizenztyp = "";
         string l_lizenz_cpu_mac = "";
         string l_lizenz_module = "";
         string l_lizenz_max_anzahl_sessions = "";

         bool l_lizenz_ok = false;
         bool l_internetverbindung = false;

         //**********************************************

         l_lizenz_ok = false;

         var l_len_while_1 = 1;
         // The body runs exactly once, because the counter goes from 1 to 2 on entry. It exists
         // only so that each failed step can leave with break and reach the single return at the
         // end.
         while (l_len_while_1 == 1)
         {
            l_len_while_1 += 1;

            // A stop raised earlier elsewhere makes the check return false at once, before any
            // hardware is read and without a message.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            //und eine einmalige instanziierung  für random generator
            pr_random = null;
            // Re-created on every call. Together with the two character codes below, it feeds the
            // random letters of the request code, so these three assignments must come before
            // pr_f_lizenz_anfrage_code_generieren.
            pr_random = new System.Random();
            //das ascii de caracteres "A"
            pr_a_int = cls_konvertierung.p_f_convert_to_int('A');
            //und eine einmalige instanziierung lete de caracteres mit ascii de "Z"
            pr_z_int = cls_konvertierung.p_f_convert_to_int('Z');

            //hardware ermittlung beginnt

            l_hardware = "";
            // An empty processor id ends the check with a hardware message. pr_f_cpu also returns
            // empty when p_stop is already set or when the WMI query throws.
            l_hardware = pr_f_cpu();

            if (string.IsNullOrEmpty(l_hardware) == true)
            {
               l_meldung = "";
               l_meldung = pc_txt.hardware_nicht_gefunden;

               cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung);
               break;
            }

            //netzwerkkarte
            string l_netzwerkkarte = "";
            // The adapter must yield a MAC string; an empty result, including one caused by a
            // failed query, ends the check with the network card message.
            l_netzwerkkarte = pr_f_mac();

            if (string.IsNullOrEmpty(l_netzwerkkarte) == true)
            {
               l_meldung = "";
               l_meldung = pc_txt.netzwerkkarte_bzw_wlan_nicht_gefunden;

               cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung);
               break;
            }

            //hier die hardware-daten zusammengesetzt zu einem lizenz_anfrage_code
            //wird zur neuen lizenzbeantragung verwendet

            l_lizenz_anfrage_code = "";
            // The request code is not a license; it appears only in the 'no license found'
            // messages so the user can request one. It consists of the program version number, a
            // '-', and the randomized mix of processor id and MAC, so it differs on every start.
            l_lizenz_anfrage_code = pr_f_lizenz_anfrage_code_generieren(l_hardware, l_netzwerkkarte);
            l_lizenz_anfrage_code = cls_statics.p_eigenschaften.p_programm_version_nummer + "-" + l_lizenz_anfrage_code;

            //lizenzdateiname muss angegeben sein
            if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_lizenz_datei) == true)
            {
               l_meldung = "";
               // The same message carrying the request code is used for a missing file name, a
               // missing file and a file without a usable code line.
               l_meldung = pc_txt.keine_lizenz_gefunden(l_lizenz_anfrage_code);

               cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung);
               break;
            }

            //darüber hinaus muss die lizenzdatei aber noch existieren

            l_datei_exist = false;
            // The configured path is tested as a file (dateisystem_modus.datei). The p_stop test
            // that follows ends the check silently if a stop was raised during this call.
            l_datei_exist = cls_dateisystem.p_f_datei_ordner_existiert
               (cls_statics.p_eigenschaften.p_lizenz_datei
               , pc_enum.dateisystem_modus.datei
               , false);

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            if (l_datei_exist == false)
            {
               l_meldung = "";
               l_meldung = pc_txt.keine_lizenz_gefunden(l_lizenz_anfrage_code);

               cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung);
               break;
            }

            //wenn der lizenzdateiname und die lizenzdatei da sind, dann muss die datei
            //noch inhalt haben

            lo_lizenz_datei = null;
            // A null list stops the check without a message of its own. An empty list instead
            // falls through the scan below and reaches the 'no license' message.
            lo_lizenz_datei = cls_datei.p_f_datei_in_string_liste_einlesen
               (cls_statics.p_eigenschaften.p_lizenz_datei);

            if (lo_lizenz_datei == null)
            {
               break;
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            // The code and both markers are reset before the scan, so a value left from an earlier
            // call cannot satisfy the emptiness and version tests that follow.
            cls_statics.p_eigenschaften.p_lizenz_code = "";
            cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.none;
            cls_statics.p_eigenschaften.p_en_lizenz_server = pc_enum.lizenz_server.none;

            //und aktiven lizenzcode, als ersten code, der nicht mit ; beginnt in lizenzdatei in den statics eigenschaften ablegen
            //lizenz muss im format 4x-6z-20z-4z-4z vorhanden sein
            //oder im format 4x-6z-20z-4z-4z-max_anzahl_sessions vorhanden sein

            //einen lizenz code
            foreach (var l_lizenz_zeile in lo_lizenz_datei)
            {
               //leere zeilen werden übersprungen
               l_meldung = "";
               // Only the first line that is non-empty after trimming, does not start with ';' and
               // splits into 4 or 5 parts on '-' is used; later lines are never read. Example: ';
               // note' and 'A-B-C' are skipped, and 'A-B-C-D-E' is stored with version v02.
               l_meldung = l_lizenz_zeile.Trim();

               if (string.IsNullOrEmpty(l_meldung) == true)
               {
                  continue;
               }

               if (l_meldung.StartsWith(";") == true)
               {
                  continue;
               }

               lt_lizenz_code = null;
               lt_lizenz_code = l_meldung.Split('-');

               var l_len = 0;
               l_len = lt_lizenz_code.Length;

               if (l_len < 4)
               {
                  //scheint kein lizenz-code zu sein
                  continue;
               }

               if (l_len > 5)
               {
                  //scheint kein lizenz-code zu sein
                  continue;
               }

               //in den statics-eigenschaften auch im falle de lizenzversion ablegen

               if (l_len == 4)
               {
                  // Four parts mean a code without a session segment (v01). Five parts mean the
                  // fifth part carries the session count (v02).
                  cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.v01;
               }

               if (l_len == 5)
               {
                  cls_statics.p_eigenschaften.p_en_lizenzversion = pc_enum.lizenz_version.v02;
               }

               // The trimmed line is stored, so spaces around it in the file reach neither the
               // segment checks nor the exact online comparison.
               cls_statics.p_eigenschaften.p_lizenz_code = l_meldung;
               break;
            }

            //l_lizenz_code ist aus der datei jetzt da

            if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_lizenz_code) == true)
            {
               l_meldung = "";
               l_meldung = pc_txt.keine_lizenz_gefunden(l_lizenz_anfrage_code);

               cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung);
               break;
            }

            lt_lizenz_code_2 = null;
            // Re-splits the stored code. The bounds tests below repeat those of the scan and guard
            // the fixed indexes 0 to 3 read next.
            lt_lizenz_code_2 = cls_statics.p_eigenschaften.p_lizenz_code.Split('-');

            var l_len_1 = 0;
            l_len_1 = lt_lizenz_code_2.Length;

            if (l_len_1 < 4)
            {
               cls_meldungen.p_v_lizenz_ungueltig();
               break;
            }

            if (l_len_1 > 5)
            {
               cls_meldungen.p_v_lizenz_ungueltig();
               break;
            }

            if (cls_statics.p_eigenschaften.p_en_lizenzversion == pc_enum.lizenz_version.none)
            {
               cls_meldungen.p_v_lizenz_ungueltig();
               break;
            }

            l_lizenz_programm_version = "";
            l_lizenz_lizenztyp = "";
            l_lizenz_cpu_mac = "";
            l_lizenz_module = "";
            l_lizenz_max_anzahl_sessions = "";

            // The segment order is fixed: program version, license type, hardware number, module
            // set, and with five parts the session segment.
            l_lizenz_programm_version = lt_lizenz_code_2[0];
            l_lizenz_lizenztyp = lt_lizenz_code_2[1];
            l_lizenz_cpu_mac = lt_lizenz_code_2[2];
            l_lizenz_module = lt_lizenz_code_2[3];

            if (lt_lizenz_code_2.Length > 4)
            {
               l_lizenz_max_anzahl_sessions = lt_lizenz_code_2[4];
            }

            //damit wird nur abgeglichen ob die version richtig ist, aber nicht ob die lizenz gültig oder ungültig ist!

            l_lizenz_check_ok = false;
            // The checks run in this order, and the first failure skips the rest. Module flags,
            // for example, are only set once version, type and hardware have matched.
            l_lizenz_check_ok = pr_f_programm_version_pruefen(l_lizenz_programm_version);

            if (l_lizenz_check_ok == false)
            {
               cls_meldungen.p_v_lizenz_ungueltig();
               break;
            }

            l_lizenz_check_ok = false;
            // Besides returning the result, this call sets p_en_lizenztyp, which decides further
            // down whether the online check is needed.
            l_lizenz_check_ok = pr_f_lizenztyp_pruefen(l_lizenz_lizenztyp);

            if (l_lizenz_check_ok == false)
            {
               cls_meldungen.p_v_lizenz_ungueltig();
               break;
            }

            l_lizenz_check_ok = false;
            // The third segment is compared with a number computed from the hardware as it is read
            // again inside the checker.
            l_lizenz_check_ok = pr_f_cpu_mac_pruefen(l_lizenz_cpu_mac);

            if (l_lizenz_check_ok == false)
            {
               cls_meldungen.p_v_lizenz_ungueltig();
               break;
            }

            l_lizenz_check_ok = false;
            // On success this also sets p_en_module and the individual module flags that the rest
            // of the program can test.
            l_lizenz_check_ok = pr_f_module_pruefen(l_lizenz_module);

            if (l_lizenz_check_ok == false)
            {
               cls_meldungen.p_v_lizenz_ungueltig();
               break;
            }
            
            // Only five-part codes are checked for sessions. Four-part codes leave the session
            // value in cls_statics.p_eigenschaften as it was.
            if (lt_lizenz_code_2.Length > 4)
            {
               l_lizenz_check_ok = false;
               l_lizenz_check_ok = pr_f_max_anzahl_sessions_pruefen(l_lizenz_max_anzahl_sessions);

               if (l_lizenz_check_ok == false)
               {
                  cls_meldungen.p_v_lizenz_ungueltig();
                  break;
               }
            }

            // Only Person licenses go online. pr_f_lizenztyp_pruefen returns true only for Person
            // or Rechner, so by this point one of the two branches is always taken.
            if (cls_statics.p_eigenschaften.p_en_lizenztyp == pc_enum.lizenztypen.Person)
            {
               //internetverbindung muss vorhanden sein, weil sonst keine verbindung aufgenommen werden kann

               l_internetverbindung = false;
               // Without a connection, l_lizenz_ok stays false and no message is shown, as the
               // comment in the else branch states.
               l_internetverbindung = cls_internet.p_f_internet_verbindung_vorhanden();

               if (l_internetverbindung == true)
               {
                  l_lizenz_check_ok = false;
                  // The whole stored license line, not a single segment, is looked up in the
                  // downloaded list.
                  l_lizenz_check_ok = pr_f_www_lizenz_pruefung(cls_statics.p_eigenschaften.p_lizenz_code);

                  if (l_lizenz_check_ok == false)
                  {
                     cls_meldungen.p_v_lizenz_ungueltig();
                     break;
                  }

                  l_lizenz_ok = true;
               }
               else
               {
                  //ohne internetverbindung kann der lizenzcode nicht geprüft werden
                  //es gibt hier keine fehlermeldung, die lizenz bleibt aber ungültig
               }
            }
            else if (cls_statics.p_eigenschaften.p_en_lizenztyp == pc_enum.lizenztypen.Rechner)
            {
               // Machine-bound licenses rely on the hardware number check above and need no
               // server.
               l_lizenz_ok = true;
            }
         }//while (l_len_while_1 == 1)

         l_len_while_1 = 0;

         //**********************************************

         lo_lizenz_datei = null;
         lt_lizenz_code = null;
         lt_lizenz_code_2 = null;

         return l_lizenz_ok;
      }

      /// <summary>
      /// Returns the first non-empty ProcessorId reported by the WMI class Win32_Processor. It
      /// returns an empty string when p_stop is set, when no processor reports an id, or when the
      /// query throws; in that last case the exception goes to cls_try.p_f_err, whose result
      /// becomes p_stop.
      /// </summary>
      private static string pr_f_cpu()
      {
         cls_startwerte.p_v_default();

         ManagementObjectSearcher l_searcher;
         ManagementObjectCollection l_querry_collection;
         ManagementObject l_mo;
         PropertyDataCollection l_properties;

         string l_meldung = "";
         string l_meldung_1 = "";
         string l_meldung_2 = "";

         Int32 l_nr = 0;

         //**********************************************

         var l_len_while_1 = 1;
         while (l_len_while_1 == 1)
         {
            l_len_while_1 += 1;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            //auf diese weise ist es möglich nur die inhalte der cpu auszulesen

            l_searcher = null;
            // The query selects only ProcessorId, so each returned object carries just that
            // property.
            l_searcher = new ManagementObjectSearcher("select ProcessorId from Win32_Processor");

            try
            {
               l_querry_collection = null;
               l_querry_collection = l_searcher.Get();

               foreach (ManagementObject l_query_object in l_querry_collection)
               {
                  l_mo = null;
                  l_mo = l_query_object;

                  l_properties = null;
                  l_properties = l_mo.Properties;

                  l_meldung_2 = "";
                  // Convert.ToString turns a null property value into an empty string, so a
                  // processor without an id is skipped instead of causing an exception.
                  l_meldung_2 = Convert.ToString(l_mo.GetPropertyValue("ProcessorId"));

                  if (string.IsNullOrEmpty(l_meldung_2) == true)
                  {
                     continue;
                  }

                  l_meldung_1 = "";
                  l_meldung_1 = Convert.ToString(l_meldung_2);

                  break;
               }
            }
            catch (Exception l_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_nr));
            }

            // Assigned after the try block, so the result is empty when the query failed before a
            // value was found.
            l_meldung = l_meldung_1;
         }

         l_len_while_1 = 0;

         //*************************************************

         l_searcher = null;
         l_querry_collection = null;
         l_mo = null;
         l_properties = null;

         return l_meldung;
      }

      /// <summary>
      /// Returns a MAC address from Win32_NetworkAdapterConfiguration. Adapters without a
      /// MACAddress, with ' WAN ' in the Caption, or with a Description starting 'WAN ' are
      /// skipped. The first remaining address with more than five ':' groups is returned at once;
      /// otherwise it returns the last remaining adapter's address, or an empty string if none
      /// remains or the query throws.
      /// </summary>
      private static string pr_f_mac()
      {
         cls_startwerte.p_v_default();

         ManagementObjectSearcher l_searcher;
         ManagementObjectCollection l_querry_collection;
         ManagementObject l_mo;
         PropertyDataCollection l_properties;

         string[] lt_1 = null;

         string l_meldung = "";
         string l_meldung_0 = "";
         string l_meldung_1 = "";

         Int32 l_len = 0;
         Int32 l_nr = 0;

         //**********************************************

         var l_len_while_1 = 1;
         while (l_len_while_1 == 1)
         {
            l_len_while_1 += 1;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            l_searcher = null;
            l_searcher = new ManagementObjectSearcher("select * from Win32_NetworkAdapterConfiguration");

            try
            {
               l_querry_collection = null;
               l_querry_collection = l_searcher.Get();

               foreach (ManagementObject l_query_object in l_querry_collection)
               {
                  l_mo = null;
                  l_mo = l_query_object;

                  l_properties = null;
                  l_properties = l_mo.Properties;

                  l_meldung_0 = "";
                  l_meldung_0 = Convert.ToString(l_mo.GetPropertyValue("MACAddress"));

                  if (string.IsNullOrEmpty(l_meldung_0) == true)
                  {
                     continue;
                  }

                  // The same variable is reused for three different properties; only the
                  // MACAddress read further down becomes the result.
                  l_meldung_0 = "";
                  l_meldung_0 = Convert.ToString(l_mo.GetPropertyValue("Caption"));

                  //hier nur ethernet- bzw wlan-karten
                  //keine wan
                  if (l_meldung_0.Contains(" WAN ") == true)
                  {
                     continue;
                  }

                  l_meldung_0 = "";
                  l_meldung_0 = Convert.ToString(l_mo.GetPropertyValue("Description"));

                  if (l_meldung_0.StartsWith("WAN ") == true)
                  {
                     continue;
                  }

                  l_meldung = "";
                  l_meldung = Convert.ToString(l_mo.GetPropertyValue("MACAddress"));

                  lt_1 = null;
                  lt_1 = l_meldung.Split(':');

                  l_len = 0;
                  l_len = lt_1.Length;

                  // A six-group address in the form AA:BB:CC:DD:EE:FF splits into 6 parts and ends
                  // the search. A shorter value is kept only until a later adapter replaces it.
                  if (l_len > 5)
                  {
                     break;
                  }
               }
            }
            catch (Exception l_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_nr));
            }

            l_meldung_1 = l_meldung;
         }

         l_len_while_1 = 0;

         //*************************************************

         l_searcher = null;
         l_querry_collection = null;
         l_mo = null;
         l_properties = null;

         lt_1 = null;

         return l_meldung_1;
      }

      /// <summary>
      /// Downloads a list of lines from the license server and returns true when one line equals
      /// l_lizenz_code exactly. Up to four transports are tried in order: HTTPS and FTP through
      /// WebClient, then HTTPS through WebRequest and FTP through FtpWebRequest. The first one that
      /// returns text ends the attempts. p_en_lizenz_server records the kind that succeeded: v01
      /// for the HTTPS paths, v02 for the FTP paths.
      /// </summary>
      private static bool pr_f_www_lizenz_pruefung(string l_lizenz_code)
      {
         cls_startwerte.p_v_default();

         System.Net.WebClient l_webclient = null;
         System.Net.WebRequest l_webrequest = null;
         System.Net.FtpWebRequest l_ftpwebrequest = null;
         System.Net.HttpWebResponse l_webresponse = null;
         System.Net.FtpWebResponse l_ftpwebresponse = null;
         System.IO.Stream l_stream = null;
         System.IO.StreamReader l_streamreader = null;

         string[] lt_1 = null;

         string l_meldung = "";
         string l_meldung_1 = "";

         string l_meldung_2 = "";

         bool l_check_www_lizenz_ok = false;

         bool l_check = false;

         Int32 l_nr = 0;
         Int32 l_nr_2 = 0;

         //**********************************************

         var l_len_while_1 = 1;
         while (l_len_while_1 == 1)
         {
            l_len_while_1 += 1;

            l_nr_2 += 1;
            if (string.IsNullOrEmpty(l_lizenz_code) == true)
            {
               // An empty code is reported through cls_stop.p_f_err with step number 1. Its result
               // becomes p_stop, which the download block and the comparison block each test
               // first.
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", l_nr_2));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_1 = 0;
         }

         var l_len_while_2 = 1;
         while (l_len_while_2 == 1)
         {
            l_len_while_2 += 1;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            //lese mit webclient bei download und serveranschluss

            l_webclient = null;
            // Each attempt uses its own client. The one left in l_webclient at the end is released
            // in the cleanup section.
            l_webclient = new System.Net.WebClient();

            try
            {
               l_nr += 1;

               l_check = false;

               //erster versuch über https per webclient
               l_meldung_2 = "";
               l_meldung_2 = l_webclient.DownloadString("https://www.licensing.example/downloads/KFOkCnqEu92Fr1MmgVxEIzIFKliz.woff2");

               l_check = true;
            }
            catch (Exception l_ex)
            {
               // Each failed attempt goes to cls_try.p_f_err with its attempt number 1 to 4, and
               // the return value is written to p_stop. The later attempts do not test p_stop, but
               // the comparison block does, so a true value there makes the method return false
               // even when a later attempt delivered text.
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, false, false, string.Format("{0}", l_nr));
            }

            if (l_check == true)
            {
               cls_statics.p_eigenschaften.p_en_lizenz_server = pc_enum.lizenz_server.v01;
               break;
            }

            if (l_check == false)
            {
               if (l_webclient != null)
               {
                  // The HTTPS client that failed is disposed before a new client with the FTP
                  // login is created.
                  l_webclient = cls_dispose.p_f_dispose_web_client(l_webclient);
               }

               l_webclient = null;
               l_webclient = new System.Net.WebClient();

               l_webclient.Credentials = new System.Net.NetworkCredential("<ftp-username>", "<ftp-password>");

               try
               {
                  l_nr += 1;

                  l_check = false;

                  //zweiter versuch über ftp per webclient
                  l_meldung_2 = "";
                  // Second attempt: the same file over FTP, with the login set on the new client.
                  // Success marks server v02.
                  l_meldung_2 = l_webclient.DownloadString("ftp://www.licensing.example/webseiten/vendor_site/test/KFOkCnqEu92Fr1MmgVxEIzIFKliz.woff2");

                  l_check = true;
               }
               catch (Exception l_ex)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, false, false, string.Format("{0}", l_nr));
               }

               if (l_check == true)
               {
                  cls_statics.p_eigenschaften.p_en_lizenz_server = pc_enum.lizenz_server.v02;
                  break;
               }
            }

            //dann hier httpwebrequest

            if (l_check == false)
            {
               try
               {
                  l_nr += 1;

                  l_check = false;

                  //versuch über https pur
                  l_webrequest = null;
                  l_webrequest = System.Net.WebRequest.Create("https://www.licensing.example/downloads/KFOkCnqEu92Fr1MmgVxEIzIFKliz.woff2");

                  // This attempt sends the process's default credentials rather than the FTP
                  // login.
                  l_webrequest.Credentials = System.Net.CredentialCache.DefaultCredentials;

                  l_webresponse = null;
                  l_webresponse = l_webrequest.GetResponse() as System.Net.HttpWebResponse;

                  l_stream = null;
                  l_stream = l_webresponse.GetResponseStream();

                  l_meldung_2 = "";
                  // The using block disposes the reader, and with it the response stream, once the
                  // whole text has been read.
                  using (l_streamreader = new System.IO.StreamReader(l_stream))
                  {
                     l_meldung_2 = l_streamreader.ReadToEnd();
                  }

                  l_check = true;
               }
               catch (Exception l_ex)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, false, false, string.Format("{0}", l_nr));
               }

               if (l_check == true)
               {
                  cls_statics.p_eigenschaften.p_en_lizenz_server = pc_enum.lizenz_server.v01;
                  break;
               }
            }

            //und hier ftpwebrequest

            if (l_check == false)
            {
               // Any response left from the failed HTTPS request is disposed before the FTP
               // request is made.
               if (l_webresponse != null)
               {
                  l_webresponse = cls_dispose.p_f_dispose_web_response(l_webresponse);
               }

               try
               {
                  l_nr += 1;

                  l_check = false;

                  //versuch über ftp pur

                  l_ftpwebrequest = null;
                  l_ftpwebrequest = (System.Net.FtpWebRequest)System.Net.WebRequest
                     .Create("ftp://www.licensing.example/webseiten/vendor_site/test/KFOkCnqEu92Fr1MmgVxEIzIFKliz.woff2");

                  l_ftpwebrequest.Credentials = new System.Net.NetworkCredential("<ftp-username>", "<ftp-password>");
                  // KeepAlive false closes the FTP control connection after this single request.
                  l_ftpwebrequest.KeepAlive = false;

                  l_ftpwebresponse = null;
                  l_ftpwebresponse = l_ftpwebrequest.GetResponse() as System.Net.FtpWebResponse;

                  l_stream = null;
                  l_stream = l_ftpwebresponse.GetResponseStream();

                  l_meldung_2 = "";
                  using (l_streamreader = new System.IO.StreamReader(l_stream))
                  {
                     l_meldung_2 = l_streamreader.ReadToEnd();
                  }

                  l_check = true;
               }
               catch (Exception l_ex)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, false, false, string.Format("{0}", l_nr));
               }

               if (l_check == true)
               {
                  cls_statics.p_eigenschaften.p_en_lizenz_server = pc_enum.lizenz_server.v02;
                  break;
               }
            }

            if (l_check == false)
            {
               l_meldung = "";
               l_meldung += "Es konnte keine Verbindung zum Internet hergestellt werden.";
            }

            l_nr_2 += 1;

            if (l_check == false)
            {
               // When all four attempts failed, cls_stop.p_f_err is called with step number 2 and
               // its result is set as p_stop. That ends the download block and skips the
               // comparison.
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", l_nr_2));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_2 = 0;
         }

         var l_len_while_3 = 1;
         while (l_len_while_3 == 1)
         {
            l_len_while_3 += 1;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            // Nothing downloaded means there is nothing to match, so the method returns false.
            if (string.IsNullOrEmpty(l_meldung_2) == true)
            {
               break;
            }

            lt_1 = null;
            // Splitting on '\n' and then dropping one trailing '\r' per line accepts both Unix and
            // Windows line endings. No other trimming is done, so spaces around a code on the
            // server prevent a match.
            lt_1 = System.Text.RegularExpressions.Regex.Split(l_meldung_2, "\n");

            l_check_www_lizenz_ok = false;

            foreach (string l_lizenzzeile in lt_1)
            {
               l_meldung = "";
               l_meldung = l_lizenzzeile;

               if (string.IsNullOrEmpty(l_meldung.Trim()) == true)
               {
                  continue;
               }

               l_meldung_1 = "";

               if (l_meldung.EndsWith("\r") == true)
               {
                  l_meldung_1 = l_meldung.Substring(0, l_meldung.Length - 1);
               }
               else
               {
                  l_meldung_1 = l_meldung;
               }

               //die zeile aus der datei auf dem webserver wird mit dem lizenzcode abgeglichen

               if (l_meldung_1 == l_lizenz_code)
               {
                  // The comparison is exact and case-sensitive. Example: the text 'X\r\nCODE\r\n'
                  // splits into 'X\r', 'CODE\r' and ''; the empty line is skipped, and 'CODE\r'
                  // matches the code 'CODE' once its '\r' is removed.
                  l_check_www_lizenz_ok = true;
                  break;
               }
            }
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_3 = 0;
         }

         //**********************************************

         l_webclient = cls_dispose.p_f_dispose_web_client(l_webclient);

         l_webresponse = cls_dispose.p_f_dispose_web_response(l_webresponse);

         l_stream = cls_dispose.p_f_dispose_stream(l_stream);

         l_streamreader = cls_dispose.p_f_dispose_streamreader(l_streamreader);

         l_webclient = null;

         l_webrequest = null;
         l_webresponse = null;
         l_stream = null;
         l_streamreader = null;

         lt_1 = null;

         return l_check_www_lizenz_ok;
      }

      /// <summary>
      /// Returns a random uppercase letter from pr_random. Random.Next excludes its upper bound, so
      /// with 65 for 'A' and 90 for 'Z' the result lies between 'A' and 'Y'. If the call throws,
      /// the exception goes to cls_try.p_f_err and a space is returned.
      /// </summary>
      private static char pr_f_zufallsbuchstabe_a_z_char()
      {
         cls_startwerte.p_v_default();

         Int32 l_zufallszahl = 0;
         char l_zufallszeichen = ' ';

         int l_nr = 0;

         //**********************************************

         l_zufallszahl = 0;

         try
         {
            l_nr += 1;

            l_zufallszahl = pr_random.Next(pr_a_int, pr_z_int);

            l_zufallszeichen = Convert.ToChar(l_zufallszahl);
         }
         catch (Exception l_ex)
         {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_nr));
         }

         return l_zufallszeichen;
      }

      /// <summary>
      /// Builds the hardware part of the request code: a random letter, the processor id length, a
      /// random letter, the MAC length, a third random letter, then the characters of both strings
      /// interleaved one by one, with the rest of the longer string appended alone. Example: cpu
      /// 'AB12' and mac '0A:1B' (sent as '0AP1B') give X4Y5Z followed by 'A0BA1P21B', where X, Y
      /// and Z are random.
      /// </summary>
      private static string pr_f_lizenz_anfrage_code_generieren(string l_cpu,
            string l_mac)
      {
         cls_startwerte.p_v_default();

         string l_mac_ohne_doppelpunkte = "";
         string l_lizenz_anfrage_code = "";

         char[] lt_cpu_chars = null;
         char[] lt_mac_chars = null;

         Int32 l_len = 0;

         Int32 l_i = 0;
         Int32 l_nr = 0;

         var l_len_while_1 = 1;
         while (l_len_while_1 == 1)
         {
            l_len_while_1 += 1;

            l_nr += 1;
            if (string.IsNullOrEmpty(l_cpu) == true)
            {
               // An empty processor id or MAC sets p_stop through cls_stop.p_f_err with step 1 or
               // 2. The building block is then skipped, and the result stays empty.
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", l_nr));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            l_nr += 1;
            if (string.IsNullOrEmpty(l_mac) == true)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", l_nr));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_1 = 0;
         }

         var l_len_while_2 = 1;
         while (l_len_while_2 == 1)
         {
            l_len_while_2 += 1;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            lt_cpu_chars = null;
            lt_cpu_chars = l_cpu.ToCharArray();

            l_mac_ohne_doppelpunkte = "";
            // Replacing each ':' with 'P' keeps the length of the original MAC, so the length
            // written below includes the separators.
            l_mac_ohne_doppelpunkte = l_mac.Replace(":", "P");

            lt_mac_chars = null;
            lt_mac_chars = l_mac_ohne_doppelpunkte.ToCharArray();

            l_lizenz_anfrage_code = "";

            l_lizenz_anfrage_code += pr_f_zufallsbuchstabe_a_z_char();//1
            //und ergänzung der länge der cpu-kennung
            l_lizenz_anfrage_code += lt_cpu_chars.Length;
            l_lizenz_anfrage_code += pr_f_zufallsbuchstabe_a_z_char();//2
            //und ergänzung der länge der mac-adresse
            l_lizenz_anfrage_code += lt_mac_chars.Length;
            l_lizenz_anfrage_code += pr_f_zufallsbuchstabe_a_z_char();//3

            l_len = 0;
            l_len = lt_cpu_chars.Length;

            // The loop runs to the longer of the two lengths, and the index guards let the shorter
            // string drop out once it is used up.
            if (lt_mac_chars.Length > l_len)
            {
               l_len = lt_mac_chars.Length;
            }

            for (l_i = 0; l_i < l_len; l_i++)
            {
               if (l_i < lt_cpu_chars.Length)
               {
                  l_lizenz_anfrage_code += lt_cpu_chars[l_i];
               }

               if (l_i < lt_mac_chars.Length)
               {
                  l_lizenz_anfrage_code += lt_mac_chars[l_i];
               }
            }

            l_i = 0;
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_2 = 0;
         }

         //*************************************************

         lt_cpu_chars = null;
         lt_mac_chars = null;

         return l_lizenz_anfrage_code;
      }

      //**********************************************

      private static bool pr_f_programm_version_pruefen(string l_lizenz_code)
      {
         // Checks the first license segment. It must be exactly 20 characters; its second
         // character minus 65, the code of 'A', gives a start index, and the two characters from
         // there must read 'GZ'. Only that match sets p_en_programm_version to V_01 and returns
         // true. Example: a second character 'F' (70) points to index 5, so characters 5 and 6
         // must be 'GZ'.
         cls_startwerte.p_v_default();

         string l_meldung = "";

         char c = ' ';

         Int32 l_len = 0;
         Int32 l_len_von = 0;
         Int32 l_len_abr = 0;
         Int32 l_ascii_start = 0;

         bool l_check_ok = false;

         Int32 l_nr = 0;

         //**********************************************

         l_check_ok = false;

         var l_len_while_1 = 1;
         while (l_len_while_1 == 1)
         {
            l_len_while_1 += 1;

            l_nr += 1;
            // An empty segment is reported through cls_stop.p_f_err and sets p_stop. The
            // comparison block is then skipped and false is returned.
            if (string.IsNullOrEmpty(l_lizenz_code) == true)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", l_nr));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_1 = 0;
         }

         var l_len_while_2 = 1;
         while (l_len_while_2 == 1)
         {
            l_len_while_2 += 1;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            //längenvergleich: 20
            l_len = 0;
            l_len = 20;

            //länge aktuell position
            l_len_abr = 0;
            l_len_abr = 2;

            //startzeichenvergleich
            l_len_von = 0;
            l_len_von = 2;

            if (l_lizenz_code.Length != l_len)
            {
               break;
            }

            c = '\0';
            c = cls_konvertierung.p_f_convert_to_char(l_lizenz_code.Substring((l_len_von - 1), 1));

            l_ascii_start = 0;
            // The pointer character must be 'A' to 'S', giving a start of 0 to 18, so that both
            // characters fit inside the 20. Any other character gives a start that Substring
            // rejects with an exception, and this method has no catch for it.
            l_ascii_start = cls_konvertierung.p_f_convert_to_int(c);
            //ascii für hier ist nach a beginnend vorhanden
            l_ascii_start += -65;

            l_meldung = "";
            l_meldung = l_lizenz_code.Substring(l_ascii_start, l_len_abr);

            // The version marker is reset before matching, so a segment that does not match leaves
            // it at none.
            cls_statics.p_eigenschaften.p_en_programm_version = pc_enum.programm_versionen.none;

            if (l_meldung == "GZ")
            {
               cls_statics.p_eigenschaften.p_en_programm_version = pc_enum.programm_versionen.V_01;
               l_check_ok = true;
            }
            else if (l_meldung == "GZ")
            {
               cls_statics.p_eigenschaften.p_en_programm_version = pc_enum.programm_versionen.V_02;
            }

            if (cls_statics.p_eigenschaften.p_en_programm_version == pc_enum.programm_versionen.none)
            {
               break;
            }

            break;
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_2 = 0;
         }

         //**********************************************

         return l_check_ok;
      }

      //**********************************************

      private static bool pr_f_lizenztyp_pruefen(string l_lizenz_code)
      {
         // Applies the same pointer scheme to the second segment, except that the pointer is the
         // first character. 'YY' at the pointed position marks a Person license and 'BA' a Rechner
         // license; the result goes to p_en_lizenztyp. Example: a first character 'C' (67) points
         // to index 2, so characters 2 and 3 are compared. The pointer must be 'A' to 'S' for
         // Substring to succeed.
         cls_startwerte.p_v_default();

         string l_meldung = "";

         char c = ' ';

         Int32 l_len = 0;
         Int32 l_len_von = 0;
         Int32 l_len_abr = 0;

         Int32 l_ascii_start = 0;

         bool l_check_ok = false;

         Int32 l_nr = 0;

         //**********************************************

         l_check_ok = false;

         var l_len_while_1 = 1;
         while (l_len_while_1 == 1)
         {
            l_len_while_1 += 1;

            l_nr += 1;
            if (string.IsNullOrEmpty(l_lizenz_code) == true)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", l_nr));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_1 = 0;
         }

         var l_len_while_2 = 1;
         while (l_len_while_2 == 1)
         {
            l_len_while_2 += 1;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            //länge vergleich: 20
            //die länge muss immer 20 stellen haben
            l_len = 0;
            l_len = 20;

            //länge aktuelle position
            l_len_abr = 0;
            l_len_abr = 2;

            //startzeichpos
            l_len_von = 0;
            l_len_von = 1;

            if (l_lizenz_code.Length != l_len)
            {
               break;
            }

            //ermitteln code
            c = '\0';
            c = cls_konvertierung.p_f_convert_to_char(l_lizenz_code.Substring((l_len_von - 1), 1));

            l_ascii_start = 0;
            l_ascii_start = cls_konvertierung.p_f_convert_to_int(c);
            l_ascii_start += -65;

            l_meldung = "";
            l_meldung = l_lizenz_code.Substring(l_ascii_start, l_len_abr);

            // Reset before matching, so any other pair leaves the type at none and makes the
            // method return false.
            cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.none;

            if (l_meldung == "YY")
            {
               cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.Person;
               l_check_ok = true;
            }
            else if (l_meldung == "BA")
            {
               cls_statics.p_eigenschaften.p_en_lizenztyp = pc_enum.lizenztypen.Rechner;
               l_check_ok = true;
            }

            if (cls_statics.p_eigenschaften.p_en_lizenztyp == pc_enum.lizenztypen.none)
            {
               break;
            }

            break;
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_2 = 0;
         }

         //**********************************************

         return l_check_ok;
      }

      /// <summary>
      /// Checks the hardware segment, which must parse as a 64-bit integer, against a value
      /// computed from the processor id and the MAC. For each string the character codes are
      /// multiplied, and the absolute value in decimal is cut or right-padded with zeros to 16
      /// digits; the two results are added and the sum is cut to 16 digits. Example: cpu 'AB' gives
      /// 65*66=4290, padded to 4290000000000000; mac '12' gives 49*50=2450, padded to
      /// 2450000000000000; the sum 6740000000000000 must equal the segment.
      /// </summary>
      private static bool pr_f_cpu_mac_pruefen(string l_lizenz_code)
      {
         cls_startwerte.p_v_default();

         string l_hardware_cpu = "";
         string l_hardware_mac = "";

         string l_meldung1 = "";
         string l_meldung2 = "";

         char[] l_cpus = null;
         char[] l_fdkk = null;

         Int64 l_int64_1 = 0;
         Int64 l_int64_2 = 0;
         Int64 l_int64_3 = 0;
         Int64 l_int64_4 = 0;

         Int32 l_asciicode = 0;

         bool l_check_ok = false;
         bool l_check = false;

         Int32 l_nr = 0;

         //**********************************************

         l_check_ok = false;

         var l_len_while_1 = 1;
         while (l_len_while_1 == 1)
         {
            l_len_while_1 += 1;

            l_nr += 1;
            if (string.IsNullOrEmpty(l_lizenz_code) == true)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", l_nr));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_1 = 0;
         }

         var l_len_while_2 = 1;
         while (l_len_while_2 == 1)
         {
            l_len_while_2 += 1;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            //kann als boolsch-abfrage ausgewertet

            l_check = false;
            l_int64_2 = 0;
            // A segment that is not an integer fails here, before any hardware is read.
            l_check = Int64.TryParse(l_lizenz_code, out l_int64_2);

            if (l_check == false)
            {
               break;
            }

            //hier werden jedoch immer die aktuellen hardware-daten geprüft
            l_hardware_cpu = "";
            // The hardware is read again with the same selection rules used for the request code,
            // so the result depends only on this segment and the current machine.
            l_hardware_cpu = pr_f_cpu();

            l_hardware_mac = "";
            l_hardware_mac = pr_f_mac();

            l_cpus = null;
            l_cpus = l_hardware_cpu.ToCharArray();

            l_fdkk = null;
            l_fdkk = l_hardware_mac.ToCharArray();

            // The product starts at 1, so an empty hardware string yields '1', which pads to
            // 1000000000000000.
            l_int64_3 = 1;
            foreach (char l_c_1 in l_cpus)
            {
               l_asciicode = 0;
               l_asciicode = cls_konvertierung.p_f_convert_to_int(l_c_1);

               l_int64_3 = l_int64_3 * l_asciicode;
            }

            l_int64_3 = Math.Abs(l_int64_3);

            l_int64_4 = 1;
            foreach (char l_c_2 in l_fdkk)
            {
               l_asciicode = 0;
               l_asciicode = cls_konvertierung.p_f_convert_to_int(l_c_2);

               l_int64_4 = l_int64_4 * l_asciicode;
            }

            l_int64_4 = Math.Abs(l_int64_4);

            l_meldung1 = "";
            l_meldung1 = Convert.ToString(l_int64_3);

            l_meldung2 = "";
            l_meldung2 = Convert.ToString(l_int64_4);

            l_meldung1 = l_meldung1.Replace(",", string.Empty);
            l_meldung2 = l_meldung2.Replace(",", string.Empty);

            if (l_meldung1.Length >= 16)
            {
               l_meldung1 = l_meldung1.Substring(0, 16);
            }
            else
            {
               // PadRight fills with spaces, and those become zeros, so a short product is scaled
               // up: '4290' turns into '4290000000000000'.
               l_meldung1 = l_meldung1.PadRight(16);
               l_meldung1 = l_meldung1.Replace(" ", "0");
            }

            if (l_meldung2.Length >= 16)
            {
               l_meldung2 = l_meldung2.Substring(0, 16);
            }
            else
            {
               l_meldung2 = l_meldung2.PadRight(16);
               l_meldung2 = l_meldung2.Replace(" ", "0");
            }

            l_int64_3 = 0;
            l_int64_3 = cls_konvertierung.p_f_convert_to_long(l_meldung1);

            l_int64_4 = 0;
            l_int64_4 = cls_konvertierung.p_f_convert_to_long(l_meldung2);

            l_int64_1 = l_int64_3 + l_int64_4;

            l_meldung1 = "";
            l_meldung1 = Convert.ToString(l_int64_1);

            // Two 16-digit values can add up to 17 digits, and keeping the first 16 drops the last
            // one. Example: 9000000000000000 + 2000000000000000 = 11000000000000000, which is cut
            // to 1100000000000000.
            if (l_meldung1.Length > 16)
            {
               l_meldung1 = l_meldung1.Substring(0, 16);
            }

            l_int64_1 = 0;
            l_int64_1 = cls_konvertierung.p_f_convert_to_long(l_meldung1);

            // Both sides are compared as numbers, so leading zeros in the segment do not affect
            // the result.
            if (l_int64_2 != l_int64_1)
            {
               break;
            }

            l_check_ok = true;

            break;
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_2 = 0;
         }

         //**********************************************

         l_cpus = null;
         l_fdkk = null;

         return l_check_ok;
      }

      /// <summary>
      /// Checks the fourth segment. It must be 20 characters; its second character minus 65 gives a
      /// start index, and the four characters from there must be one of 16 module codes. A known
      /// code sets p_en_module and turns on Basis plus the flags its enum name lists; an unknown
      /// code leaves every flag off and returns false. Example: a second character 'D' (68) points
      /// to index 3, so characters 3 to 6 are compared.
      /// </summary>
      private static bool pr_f_module_pruefen(string l_lizenz_code)
      {
         cls_startwerte.p_v_default();

         string l_meldung = "";

         char c = ' ';

         Int32 l_len = 0;
         Int32 l_len_von = 0;
         Int32 l_len_abr = 0;

         Int32 l_ascii_start = 0;

         bool l_check_ok = false;

         Int32 l_nr = 0;

         //**********************************************

         l_check_ok = false;

         var l_len_while_1 = 1;
         while (l_len_while_1 == 1)
         {
            l_len_while_1 += 1;

            l_nr += 1;
            if (string.IsNullOrEmpty(l_lizenz_code) == true)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", l_nr));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_1 = 0;
         }

         var l_len_while_2 = 1;
         while (l_len_while_2 == 1)
         {
            l_len_while_2 += 1;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }

            //länge vergleich: 20
            l_len = 0;
            l_len = 20;

            //länge aktuell position
            l_len_abr = 0;
            l_len_abr = 4;

            //startzeichen vergl
            l_len_von = 0;
            l_len_von = 2;

            if (l_lizenz_code.Length != l_len)
            {
               break;
            }

            //ermittlung modul-code
            c = '\0';
            c = cls_konvertierung.p_f_convert_to_char(l_lizenz_code.Substring((l_len_von - 1), 1));

            l_ascii_start = 0;
            l_ascii_start = cls_konvertierung.p_f_convert_to_int(c);
            // The pointer must be 'A' to 'Q', giving a start of 0 to 16, so that four characters
            // fit inside the 20. Any other character makes Substring throw.
            l_ascii_start += -65;

            l_meldung = "";
            l_meldung = l_lizenz_code.Substring(l_ascii_start, l_len_abr);

            cls_statics.p_eigenschaften.p_en_module = pc_enum.module.none;

            // All flags are cleared before matching, so a rejected code leaves no module active
            // from an earlier call.
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = false;
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = false;
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken = false;
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = false;
            cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = false;

            // Every code switches on Basis: 'KKUS' enables Basis alone, and 'ONVD' enables all
            // five modules.
            if (l_meldung == "KKUS")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               l_check_ok = true;
            }
            else if (l_meldung == "AGBI")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Analyse;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
               l_check_ok = true;
            }
            else if (l_meldung == "SOHG")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Drucken;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken = true;
               l_check_ok = true;
            }
            else if (l_meldung == "LOGG")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_DokumenteSpeichern;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = true;
               l_check_ok = true;
            }
            else if (l_meldung == "UXIS")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Archivieren;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
               l_check_ok = true;
            }
            else if (l_meldung == "GNKR")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Analyse_Drucken;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken = true;
               l_check_ok = true;
            }
            else if (l_meldung == "NAGR")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Analyse_DokumenteSpeichern;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = true;
               l_check_ok = true;
            }
            else if (l_meldung == "OBRS")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Analyse_Archivieren;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
               l_check_ok = true;
            }
            else if (l_meldung == "ABDE")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Drucken_DokumenteSpeichern;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = true;
               l_check_ok = true;
            }
            else if (l_meldung == "VVGT")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Drucken_Archivieren;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
               l_check_ok = true;
            }
            else if (l_meldung == "OURT")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_DokumenteSpeichern_Archivieren;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
               l_check_ok = true;
            }
            else if (l_meldung == "WWNN")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Analyse_Drucken_DokumenteSpeichern;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = true;
               l_check_ok = true;
            }
            else if (l_meldung == "SGLK")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Analyse_Drucken_Archivieren;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
               l_check_ok = true;
            }
            else if (l_meldung == "NORV")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Analyse_DokumenteSpeichern_Archivieren;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
               l_check_ok = true;
            }
            else if (l_meldung == "NZVR")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Drucken_DokumenteSpeichern_Archivieren;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
               l_check_ok = true;
            }
            else if (l_meldung == "ONVD")
            {
               cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Analyse_Drucken_DokumenteSpeichern_Archivieren;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_basis = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = true;
               cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren = true;
               l_check_ok = true;
            }

            // An unknown code leaves p_en_module at none and returns false at once.
            if (cls_statics.p_eigenschaften.p_en_module == pc_enum.module.none)
            {
               //kein modul vorhanden
               return l_check_ok;
            }

            break;
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_2 = 0;
         }

         //**********************************************

         return l_check_ok;
      }

      /// <summary>
      /// Decodes the fifth segment into a number and stores it in
      /// cls_statics.p_eigenschaften.p_laufende_programm_instanz. The segment must be 20
      /// characters; its fifth character minus 65 gives the start of three characters, and each of
      /// those, lowered by 25, must be a digit character. Example: a fifth character 'K' (75)
      /// points to index 10; if characters 10 to 12 are 'IJK' (73, 74, 75), they become '0', '1'
      /// and '2', and 12 is stored.
      /// </summary>
      private static bool pr_f_max_anzahl_sessions_pruefen(string l_lizenz_code)
      {
         cls_startwerte.p_v_default();

         string l_meldung_a = "";
         string l_meldung_b = "";
         string l_meldung_c = "";
         string l_meldung_d = "";

         char[] lt_chars = null;

         char c = '\0';
         char d = '\0';

         Int32 l_len_von_code = 0;
         Int32 l_len_anzahl_ziffern = 0;
         Int32 l_len = 0;
         Int32 l_len_von = 0;

         Int32 l_ascii_von = 0;
         Int32 l_nr = 0;

         bool l_check_ok = false;
         bool l_check = false;

         //**********************************************
         
         l_check_ok = false;

         var l_len_while_0 = 1;
         while (l_len_while_0 == 1)
         {
            l_len_while_0 += 1;

            l_nr += 1;
            // Only null is rejected here. An empty string fails the length test below and returns
            // false without setting p_stop.
            if (l_lizenz_code == null)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, false, string.Format("{0}", l_nr));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_0 = 0;
         }

         var l_len_while_1_o_c = 1;
         while (l_len_while_1_o_c == 1)
         {
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
               break;
            }
            
            l_len_while_1_o_c += 1;

            l_len = 20;
            l_len_anzahl_ziffern = 3;
            l_len_von_code = 5;

            l_len_von = 0;

            if (l_lizenz_code.Length != l_len)
            {
               break;
            }

            l_meldung_a = "";
            l_meldung_a = l_lizenz_code.Substring(l_len_von_code - 1, 1);

            c = '\0';
            c = Convert.ToChar(l_meldung_a);

            l_ascii_von = 0;
            l_ascii_von = c;

            // The pointer must be 'A' to 'R', giving a start of 0 to 17, so that three characters
            // fit inside the 20. Any other character makes Substring throw.
            l_ascii_von += -65;

            l_meldung_b = "";
            l_meldung_b = l_lizenz_code.Substring(l_ascii_von, l_len_anzahl_ziffern);

            lt_chars = null;
            lt_chars = l_meldung_b.ToCharArray();

            l_len = 0;
            l_len = lt_chars.Length;

            if (l_len != l_len_anzahl_ziffern)
            {
               break;
            }

            l_check = false;
            l_check_ok = true;

            l_meldung_c = "";

            for (int l_i = 0; l_i < l_len_anzahl_ziffern; l_i++)
            {
               d = '\0';
               d = lt_chars[l_i];

               l_len_von = 0;
               l_len_von = d;

               // Subtracting 25 maps the letters 'I' (73) to 'R' (82) onto '0' (48) to '9' (57). A
               // letter outside that range gives a character that is not a digit, and the parse
               // below then fails.
               l_len_von = (l_len_von - 20) - 5;

               d = '\0';
               d = Convert.ToChar(l_len_von);

               l_meldung_d = "";
               l_meldung_d = Convert.ToString(d);

               l_len_von = 0;
               l_check = false;
               l_check = int.TryParse(l_meldung_d, out int l_int);

               if (l_check == false)
               {
                  l_check_ok = false;
                  break;
               }

               if (l_int < 0)
               {
                  l_check_ok = false;
               }

               if (l_int > 9)
               {
                  l_check_ok = false;
               }

               l_meldung_c += l_meldung_d;
            }

            if (l_check_ok == false)
            {
               break;
            }

            l_len_von = 0;
            l_check_ok = false;
            // The three digits are joined and parsed, so leading zeros vanish: '012' becomes 12,
            // and the stored value ranges from 0 to 999.
            l_check_ok = int.TryParse(l_meldung_c, out l_len_von);

            if (l_check_ok == false)
            {
               break;
            }

            // Written only on success, so a segment that fails leaves the earlier value in place.
            cls_statics.p_eigenschaften.p_laufende_programm_instanz = l_len_von;

            l_check_ok = true;
            break;
         }

         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            l_len_while_1_o_c = 0;
         }

         //**********************************************

         lt_chars = null;

         return l_check_ok;
      }
   }
}
