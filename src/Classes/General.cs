using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WelbeTia.Classes
{
    /// <summary>
    /// Application-wide values: the caption, the colours, the trace queries and the regular
    /// expression read from ConfigExpReg.txt beside the executable.
    /// </summary>
    public static class General
    {
        public const string AppName = "WelbeTia";

        /// <summary>
        /// Expression whose matches UpdateDB removes from each sqlcmd log.
        /// </summary>
        public static string RegExpText;

        /// <summary>
        /// Stops every running trace of the server, so none records the script while it runs.
        /// </summary>
        public static string QueryStopTraceR;

        /// <summary>
        /// Turns the server's default trace on again after the run.
        /// </summary>
        public static string QueryRestoreDefaultTraceR;

        public static class ZenrilinColors
        {
            public static readonly Color WindowsBackground = Color.White;
            public static readonly Color TitleBar = Color.LightSteelBlue;
        }

        public static void InitializeApp()
        {
            QueryStopTraceR = "Declare @TraceId int\n" +
                              "Declare TraceCursor Cursor For Select id From sys.traces Where status = 1\n" +
                              "Open TraceCursor\n" +
                              "Fetch Next From TraceCursor Into @TraceId\n" +
                              "While @@FETCH_STATUS = 0\n" +
                              "Begin\n" +
                              "\tExec sp_trace_setstatus @TraceId, 0\n" +
                              "\tFetch Next From TraceCursor Into @TraceId\n" +
                              "End\n" +
                              "Close TraceCursor\n" +
                              "Deallocate TraceCursor";

            // Turning the option off and on again starts the default trace even when it was only
            // stopped while the option stayed on.
            QueryRestoreDefaultTraceR = "Exec sp_configure 'show advanced options', 1\n" +
                                        "Reconfigure\n" +
                                        "Exec sp_configure 'default trace enabled', 0\n" +
                                        "Reconfigure\n" +
                                        "Exec sp_configure 'default trace enabled', 1\n" +
                                        "Reconfigure";
        }

        /// <summary>
        /// Reads the expression from ConfigExpReg.txt. A missing file, an empty expression or one
        /// that does not compile shows a message and returns false.
        /// </summary>
        public static bool ValidateConfigExpRegFile()
        {
            string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigExpReg.txt");
            string Message;

            if (!File.Exists(ConfigPath))
            {
                Message = "No se encontró el archivo de configuración \"" + ConfigPath + "\".";
            }
            else
            {
                RegExpText = File.ReadAllText(ConfigPath).Trim();

                if (RegExpText.Length == 0)
                {
                    Message = "El archivo de configuración \"" + ConfigPath + "\" no contiene ninguna expresión regular.";
                }
                else
                {
                    try
                    {
                        new Regex(RegExpText, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                        return true;
                    }
                    catch (ArgumentException ex)
                    {
                        Message = "La expresión regular del archivo de configuración \"" + ConfigPath + "\" no es válida.\n\n" + ex.Message;
                    }
                }
            }

            MessageBox.Show(Message, AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }
}
