/*
 * Runs a step-by-step wizard that applies an encrypted SQL script or service pack file to a SQL
 * Server database through the sqlcmd command-line tool. The steps swap panels inside
 * splContMain.Panel2: welcome (panel1), connection (panel2), file (panel3), confirmation (panel4)
 * and result (panel5). Going forward from panel1, LoadStep2 checks that SqlCmd.exe starts.
 * Entering the database box fills the database list and rebuilds MyConn, then LoadStep3 reads
 * CurrentVersion through MyConn and LoadingXML checks and decrypts the file into ScriptSP.
 * btnGenerate_Click calls UpdateDB, which wraps ScriptSP in extra T-SQL, writes it to a temp file,
 * runs sqlcmd and filters its log, while a background worker repeats a trace query until ProcessOk
 * turns true. The outcome picks the texts shown on panel5.
 */
using System;   
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Threading;
using System.Collections.Specialized;
using WelbeTia.Classes;

namespace WelbeTia.Forms 
{
    /// <summary>
    /// splContMain.Panel2 holds one step panel at a time, and the navigation code reads
    /// Controls[0].Name to know which step is showing.
    /// </summary>
    public class Main : Form
    {
        /// <summary>
        /// Full text handed to sqlcmd: fixed T-SQL batches built by UpdateDB around the loaded
        /// script body.
        /// </summary>
        StringBuilder ScriptUpd;
        /// <summary>
        /// Holds a decrypter; DeCrypt is called and its Result read straight after, because each
        /// call replaces the previous Result.
        /// </summary>
        ZenrilinSqlCrypt CryptorUpd;
        /// <summary>
        /// ZPP element of the loaded file, read by LoadingXML and set back to null once it
        /// finishes.
        /// </summary>
        XmlElement NodeUpd;
        /// <summary>
        /// XML document being read by LoadingXML; set back to null once loading or UpdateDB ends.
        /// </summary>
        XmlDocument Updater;
        /// <summary>
        /// Built in btnGenerate_Click from General.RegExpText; UpdateDB removes every match from
        /// the sqlcmd log before filtering it line by line.
        /// </summary>
        Regex Reg;
        /// <summary>
        /// True once btnRefresh_Click has enumerated servers; going back to the welcome step clears
        /// the list and sets it false again.
        /// </summary>
        bool LoadedServers;
        /// <summary>
        /// True when the database list was filled for the current server text, so entering the box
        /// again skips the query; cmbServer_Leave resets it when the server text changes.
        /// </summary>
        bool LoadedDataBases;
        /// <summary>
        /// Connection shared across steps: built in cmbDataBases_Enter without a database, opened
        /// and moved to the chosen database in LoadStep3, and reused by btnGenerate_Click for the
        /// query after the run.
        /// </summary>
        SqlConnection MyConn;
        SqlDataAdapter MyAdapter;
        DataSet MyDataSet;
        /// <summary>
        /// Version reported by the database (first cell of the SpVersion result), compared with the
        /// file's version in LoadingXML.
        /// </summary>
        string CurrentVersion;
        /// <summary>
        /// Executable name UpdateDB starts; set in btnGenerate_Click just before UpdateDB reads it.
        /// </summary>
        string SqlCmd;
        /// <summary>
        /// Paths of logs that still had text after filtering; key and value are the same path, and
        /// btnGenerate_Click opens each value in Notepad.
        /// </summary>
        ListDictionary ExecutesResult;
        DataTable Servers;
        /// <summary>
        /// Server text saved when cmbServer gains focus, so cmbServer_Leave can tell whether it
        /// changed.
        /// </summary>
        string TempServer;
        /// <summary>
        /// Stop flag for StopTrace_DoWork: false while UpdateDB runs on the UI thread, true once it
        /// returns, which ends the worker's loop.
        /// </summary>
        bool ProcessOk;
        /// <summary>
        /// True unless the file's type is "Script"; it picks "ServicePack" or "Script" inside every
        /// temp and log file name and in the confirmation text.
        /// </summary>
        bool ServicePack;
        /// <summary>
        /// Decrypted script body from the last successful LoadingXML; an empty builder means no
        /// file has loaded yet.
        /// </summary>
        StringBuilder ScriptSP;
        private SplitContainer splContMain;
        private Button btnForward;
        private Button btnBack;
        private Label lblTitle;
        private Button btnCancel;
        private PictureBox picZenrilin;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private SplitContainer splContWelcome;
        private Button btnGenerate;
        private Label label2;
        private Label label1;
        private Label label3;
        private Label lblPrimCon;
        private Label lblPort;
        private Label lblUserName;
        private Label lblDataBase;
        private Label lblServer;
        private Label lblAuthentication;
        private Label lblPassword;
        private ComboBox cmbAuthentication;
        private ComboBox cmbServer;
        private ComboBox cmbDataBases;
        private TextBox txtPassword;
        private TextBox txtPort;
        private TextBox txtUserName;
        private Label label4;
        private Label lblVersionStep;
        private Label label5;
        private Label lblDescF;
        private Label lblTitleF;
        private Label lblServerF;
        private Label lblDataBaseF;
        private Label lblDescE;
        private Label lblTitleE;
        private Label lblStatusLabel;
        private Label lblStatusStep1;
        private ToolTip btnsToolTip;
        private Label lblStatus1;
        private Label label6;
        private TextBox txtXMLPath;
        private Button btnFind;
        private ComboBox cmbApplications;
        private RichTextBox rtxtDesc;
        private TextBox txtVersion;
        private Label lblApplication;
        private Label lblVersion;
        private Label label7;
        private OpenFileDialog openFileDialog1;
        private Button btnRefresh;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent runs before Initialize because Initialize colours controls it
        /// creates. ScriptSP is created here, before any step can run, because ValidateStep and
        /// UpdateDB read it without a null check. The window title gets the executing assembly's
        /// version appended.
        /// </summary>
        public Main()
        {
            InitializeComponent();
            Initialize();
            General.InitializeApp();
            ScriptSP = new StringBuilder("");
            this.Text = "WelbeTia. Versión: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Asks for confirmation before closing on any step except the result panel; answering No
        /// sets e.Cancel and keeps the form open. On panel5 the form closes without a question.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            
                if (!splContMain.Panel2.Contains(panel5))
                {
                    if (MessageBox.Show("¿Está seguro que desea cancelar la Ejecución del Script en su base de datos?", General.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }                    
                }
                // Runs on every close attempt, including one that was cancelled just above.
                GC.Collect();
        }

        /// <summary>
        /// Close raises FormClosing, so Main_FormClosing decides whether the form really closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Moves one step back by swapping the current panel for the previous one. The name of
        /// Controls[0] decides the case; panel1 and panel5 have no case and leave the panel as it
        /// is.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {            
            btnBack.Enabled = false;

            switch (splContMain.Panel2.Controls[0].Name)
            {
                case "panel2":
                    // Back to welcome: the server list is emptied and LoadedServers cleared, so
                    // the next visit to the connection step starts with a new enumeration.
                    splContMain.Panel2.Controls.Remove(panel2);
                    splContMain.Panel2.Controls.Add(panel1);
                    btnRefresh.Enabled = false;
                    cmbServer.Items.Clear();
                    LoadedServers = false;
                    break;
                case "panel3":
                    splContMain.Panel2.Controls.Remove(panel3);
                    splContMain.Panel2.Controls.Add(panel2);
                    break;
                case "panel4":
                    splContMain.Panel2.Controls.Remove(panel4);
                    splContMain.Panel2.Controls.Add(panel3);
                    // Forward is disabled on step four, so it is re-enabled when going back to
                    // step three, and Generate works on step four alone.
                    btnForward.Enabled = true;
                    btnGenerate.Enabled = false;
                    break;
            }
            
            // Find with searchAll true also looks inside nested controls; Back stays enabled on
            // every step except welcome.
            if (splContMain.Panel2.Controls.Find("panel1", true).Length != 0)
            {
                btnBack.Enabled = false;
            }
            else
            {
                btnBack.Enabled = true;
            }

            // Focus moves to the title label so no input control keeps the focus after the swap.
            lblTitle.Focus();
        }

        /// <summary>
        /// Validates the current step, runs the loader for the next one and swaps panels. The
        /// loaders for steps two and three can replace the current panel with panel5 on failure, so
        /// the swap only happens if the old panel is still in place.
        /// </summary>
        private void btnForward_Click(object sender, EventArgs e)
        {
            if (!ValidateStep(splContMain.Panel2.Controls[0].Name))            
                return;            

            switch (splContMain.Panel2.Controls[0].Name)
            {
                case "panel1":
                    // LoadStep2 can replace panel1 with panel5 when sqlcmd cannot start; the
                    // Contains check then keeps panel2 from being added on top.
                    LoadStep2();
                    if (splContMain.Panel2.Controls.Contains(panel1))
                    {
                        splContMain.Panel2.Controls.Remove(panel1);
                        splContMain.Panel2.Controls.Add(panel2);
                        btnBack.Enabled = true;
                        btnRefresh.Enabled = true;                        
                    }
                    break;
                case "panel2":
                    // LoadStep3 can replace panel2 with panel5 when the version cannot be read;
                    // the same Contains check applies.
                    LoadStep3();
                    if (splContMain.Panel2.Controls.Contains(panel2))
                    {
                        splContMain.Panel2.Controls.Remove(panel2);
                        splContMain.Panel2.Controls.Add(panel3);
                        btnBack.Enabled = true;
                        btnRefresh.Enabled = false;
                    }
                    break;
                case "panel3":
                    // LoadStep4 only fills labels and cannot fail, so the swap is unconditional.
                    LoadStep4();
                    splContMain.Panel2.Controls.Remove(panel3);
                    splContMain.Panel2.Controls.Add(panel4);
                    btnGenerate.Enabled = true;
                    break;
            }
            
            // Forward is turned off on the confirmation and result steps, where btnGenerate or
            // btnCancel take over, and when Panel2 holds nothing.
            if (splContMain.Panel2.Controls.Find("panel4", true).Length != 0 || splContMain.Panel2.Controls.Find("panel5", true).Length != 0)
            {
                btnForward.Enabled = false;
            }
            else
            {
                if (splContMain.Panel2.Controls.Count == 0)
                {
                    btnForward.Enabled = false;
                }
                else
                {
                    btnForward.Enabled = true;
                }
            }
            
            lblTitle.Focus();
        }

        /// <summary>
        /// Returns false when the current step's input is incomplete or the user declines; steps
        /// not listed, such as welcome, always pass.
        /// </summary>
        private bool ValidateStep(String ControlName)
        {
                switch (ControlName)
                {
                    case "panel2":
                        // SelectedIndex -1 means no authentication type chosen; the items are
                        // "Windows" (0) and "SQL Server" (1).
                        if (cmbAuthentication.SelectedIndex == -1)
                        {
                            MessageBox.Show("Elija el tipo de autenticación a usar para la conexión", General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cmbAuthentication.Focus();
                            return false;
                        }

                        // Index 1 is SQL Server authentication, the only case that needs a user
                        // name; a blank password is accepted.
                        if (cmbAuthentication.SelectedIndex == 1 && string.IsNullOrEmpty(txtUserName.Text))
                        {
                            MessageBox.Show("Indique el nombre de usuario con el que iniciara sesión en el servidor", General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cmbAuthentication.Focus();
                            return false;
                        }

                        // cmbDataBases is a DropDownList, so a database counts as chosen only when
                        // an item of the loaded list is selected.
                        if (cmbDataBases.SelectedIndex == -1 || string.IsNullOrEmpty(cmbDataBases.Text))
                        {
                            MessageBox.Show("Elija la base de datos que desea utilizar", General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            cmbDataBases.Focus();
                            return false;
                        }
                        return true;
                    case "panel3":                        

                        // Path, application and version are filled only by a successful LoadingXML
                        // and emptied by CleanFrame; an empty ScriptSP means no file has loaded
                        // since the form opened.
                        if (string.IsNullOrEmpty(txtXMLPath.Text) || string.IsNullOrEmpty(cmbApplications.Text) || string.IsNullOrEmpty(txtVersion.Text) || string.IsNullOrEmpty(ScriptSP.ToString()))
                        {
                            MessageBox.Show("No se ha cargado la información necesario del archivo para poder continuar", General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // Answering No leaves the wizard on the file step.
                        if (MessageBox.Show("Se solicita confirmación para continuar con el proceso.\n\n¿Confirma que desea ejecutar este Script en su base de datos?", General.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return false;

                        return true;                        
                }
                return true;
        }

        /// <summary>
        /// Runs the whole execution on the UI thread: it starts a background trace worker, calls
        /// UpdateDB synchronously, runs the restore query, then picks a result screen from
        /// ErrorMode. UpdateDB returns 0 on success and 1 on an exception; any log recorded in
        /// ExecutesResult turns the mode into 3.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Refresh repaints the disabled button at once; the form cannot repaint again until
            // this handler returns, because UpdateDB blocks the UI thread.
            btnBack.Enabled = false;
            btnBack.Refresh();

            // The same bare name LoadStep2 launched once to check that it starts.
            SqlCmd = "SqlCmd.exe";
            ExecutesResult = new ListDictionary();
            CryptorUpd = new ZenrilinSqlCrypt();
            // Multiline lets ^ and $ match at every line of the log, and IgnoreCase ignores letter
            // case.
            Reg = new Regex(General.RegExpText.Trim(), RegexOptions.IgnoreCase | RegexOptions.Multiline);
            int ErrorMode = 0;
            
            UpdateStatusLabel("Iniciando Ejecución. . .");
            // Must be false before the worker starts, otherwise its loop would end straight away.
            ProcessOk = false;

            // The worker gets its own connection, built with the database name, so it never
            // touches MyConn, which the UI thread uses.
            BackgroundWorker StopTrace = new BackgroundWorker();
            StopTrace.DoWork += new DoWorkEventHandler(StopTrace_DoWork);
            StopTrace.RunWorkerAsync(new SqlConnection(GenerateConnectionString(cmbServer.Text, txtPort.Text, cmbAuthentication.SelectedIndex, txtUserName.Text, txtPassword.Text, cmbDataBases.Text)));

            ErrorMode = UpdateDB(CurrentVersion);
            // Ends the worker's loop, at the latest after its current 6-second sleep.
            ProcessOk = true;

            try
            {
                MyAdapter = null;
                MyDataSet = null;
                // Runs on MyConn, still pointed at the chosen database by LoadStep3;
                // CommandTimeout 0 means no time limit, and any failure is swallowed so it cannot
                // change the result screen.
                MyAdapter = new SqlDataAdapter(General.QueryRestoreDefaultTraceR, MyConn);
                MyDataSet = new DataSet();
                MyAdapter.SelectCommand.CommandTimeout = 0;
                MyAdapter.Fill(MyDataSet);
            }
            catch
            {

            }

            UpdateStatusLabel("Ejecución Finalizada!");
            this.Refresh();

            // A log with text left after filtering overrides the mode from UpdateDB: a return of 0
            // with one recorded log becomes 3.
            if (ExecutesResult.Count > 0)
            {
                ErrorMode = 3;
            }

            switch (ErrorMode)
            {
                case 0:
                    // Controls[0] is panel4 here; each case swaps it for panel5 and disables Back,
                    // Forward and Generate, leaving only Cancel.
                    splContMain.Panel2.Controls.Remove(splContMain.Panel2.Controls[0]);
                    btnBack.Enabled = false;
                    btnForward.Enabled = false;
                    btnGenerate.Enabled = false;
                    if (ExecutesResult.Count > 0)
                    {
                        lblTitleE.ForeColor = Color.DarkBlue;
                        lblDescE.ForeColor = Color.DarkBlue;
                        lblTitleE.Text = "Proceso Finalizado con Advertencias";
                        lblDescE.Text = "Se ha completado la ejecución del Script en la base de datos de su aplicación, aunque se han presentado algunas advertencias y errores. Para mas información consulte los archivos WelbeTiaLog que se encuentran en la ruta \"" + Application.StartupPath + "\". Presione clic en Terminar para finalizar";
                        try
                        {
                            foreach (string ExecuteResult in ExecutesResult.Values)
                            {
                                // The path is quoted so spaces in the startup folder reach Notepad
                                // as one argument; a failure to start Notepad is ignored.
                                Process.Start("notepad.exe", QuoteArgument(ExecuteResult));
                            }
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        lblTitleE.Text = "Proceso Finalizado";
                        lblDescE.Text = "Se ha completado la ejecución del Script en la base de datos de su aplicación satisfactoriamente.\n\n Presione clic en Terminar para finalizar";
                    }
                    splContMain.Panel2.Controls.Add(panel5);
                    break;
                case 1:
                    splContMain.Panel2.Controls.Remove(splContMain.Panel2.Controls[0]);
                    btnBack.Enabled = false;
                    btnForward.Enabled = false;
                    btnGenerate.Enabled = false;
                    lblTitleE.ForeColor = Color.DarkRed;
                    lblDescE.ForeColor = Color.DarkRed;
                    lblTitleE.Text = "Proceso Realizado con Errores y Advertencias";
                    lblDescE.Text = "No se pudo completar la ejecución del Script en la base de datos satisfactoriamente por lo que su aplicación puede no trabajar correctamente. Le recomendamos revisar la información generada en los archivos WelbeTiaErrorsLog.txt y los WelbeTiaLog que se encuentran en la ruta \"" + Application.StartupPath + "\".\n\n Recomendamos restaurar su backup de la base de datos.\n\nPresione clic en Terminar para finalizar";
                    splContMain.Panel2.Controls.Add(panel5);
                    break;
                case 2:
                    splContMain.Panel2.Controls.Remove(splContMain.Panel2.Controls[0]);
                    btnBack.Enabled = false;
                    btnForward.Enabled = false;
                    btnGenerate.Enabled = false;
                    lblTitleE.ForeColor = Color.DarkRed;
                    lblDescE.ForeColor = Color.DarkRed;
                    // Builds a new bold Font from the label's current family and size.
                    lblDescE.Font = new Font(lblDescE.Font.FontFamily, lblDescE.Font.Size, FontStyle.Bold);
                    lblTitleE.Text = "Proceso No Completado";
                    lblDescE.Text = "No se pudo ejecutar el Script en la base de datos. Le recomendamos revisar la información generada en los archivos WelbeTiaErrorsLog.txt y los WelbeTiaLog que se encuentran en la ruta \"" + Application.StartupPath + "\".\n\n Recomendamos restaurar su backup de la base de datos.\n\nPresione clic en Terminar para finalizar";
                    splContMain.Panel2.Controls.Add(panel5);
                    break;
                case 3:
                    splContMain.Panel2.Controls.Remove(splContMain.Panel2.Controls[0]);
                    btnBack.Enabled = false;
                    btnForward.Enabled = false;
                    btnGenerate.Enabled = false;
                    lblTitleE.ForeColor = Color.DarkRed;
                    lblDescE.ForeColor = Color.DarkRed;
                    lblDescE.Font = new Font(lblDescE.Font.FontFamily, lblDescE.Font.Size, FontStyle.Bold);
                    lblTitleE.Text = "Proceso No Completado";
                    lblDescE.Text = "Se presentaron errores durante la ejecución del Script, por lo que no fue posible continuar. Para mas información Le recomendamos revisar los archivos WelbeTiaErrorsLog.txt y/o los WelbeTiaLogque se encuentran en la ruta \"" + Application.StartupPath + "\".\n\n Recomendamos restaurar su backup de la base de datos.\n\nPresione clic en salir para finalizar";
                    // Opens every recorded log in Notepad next to the error text.
                    foreach (string ExecuteResult in ExecutesResult.Values)
                    {
                        Process.Start("notepad.exe", QuoteArgument(ExecuteResult));
                    }
                    splContMain.Panel2.Controls.Add(panel5);
                    break;
            }
        }

        /// <summary>
        /// Runs on the worker thread: every 6 seconds it fills a DataSet with
        /// General.QueryStopTraceR over its own connection until ProcessOk turns true. Fill opens
        /// and closes the closed connection on each call, and query errors are ignored so the loop
        /// keeps going.
        /// </summary>
        private void StopTrace_DoWork(object sender, DoWorkEventArgs e)
        {
            SqlConnection NewConn = (SqlConnection)e.Argument;
            SqlDataAdapter StopTrace = new SqlDataAdapter(General.QueryStopTraceR, NewConn);

            DataSet GetTraceList = new DataSet();

            while (!ProcessOk)
            {
                try
                {
                    // The DataSet is emptied first so rows do not pile up across passes.
                    GetTraceList.Clear();
                    StopTrace.Fill(GetTraceList);
                }
                catch
                {
                }
                finally
                {
                    // The sleep sits in finally, so a failing query still waits 6 seconds before
                    // the next pass.
                    Thread.Sleep(6000);
                }
            }

            try
            {
                GetTraceList.Clear();
                GetTraceList.Dispose();
                StopTrace.Dispose();
                
            }
            catch
            {

            }
        }

        /// <summary>
        /// Wraps a value in double quotes and puts a backslash before each inner quote, so it
        /// reaches the child process as one argument: a"b becomes "a\"b" and C:\My Logs\x.txt
        /// becomes "C:\My Logs\x.txt".
        /// </summary>
        private static string QuoteArgument(string Value)
        {
            return "\"" + Value.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// True only for a non-empty name with none of the characters Path.GetInvalidFileNameChars
        /// returns, which include the path separators: "HotelScript7.1" passes, "Hotel\Script" and
        /// "" fail. UpdateDB checks the application, type and version joined into one name, so
        /// every temp and log path built from them names a file directly inside its folder.
        /// </summary>
        private static bool IsPlainFileName(string Name)
        {
            return !string.IsNullOrEmpty(Name) && Name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Builds the full script in a fixed order: SET NOCOUNT ON, database options for Hotel,
        /// dropping user statistics, stopping the job for Contabilidad, the loaded body, restarting
        /// the job, refreshing the object snapshot, SET NOCOUNT OFF. It writes the script to a temp
        /// file under CommonApplicationData, runs sqlcmd on it, filters the log and returns 0. Any
        /// exception writes WelbeTiaErrorsLog.txt and returns 1.
        /// </summary>
        private int UpdateDB(string CurrentVersionP)
        {
            ScriptUpd = new StringBuilder("");
            
            try
            {
                Updater = new XmlDocument();

                // For application "Hotel", a Script file and version "7.1" the name checked is
                // "HotelScript7.1", the same part used in every path below.
                if (!IsPlainFileName(cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text))
                {
                    throw new Exception("El nombre de la aplicación o la versión contiene caracteres no válidos para un nombre de archivo.");
                }

                // Doubling ']' keeps the name inside a bracketed identifier: my]db becomes
                // [my]]db].
                string DataBaseName = cmbDataBases.Text.Replace("]", "]]");
                // Doubling ' keeps the name inside a string literal: O'Neil becomes 'O''Neil'.
                string JobDataBaseName = cmbDataBases.Text.Replace("'", "''");

                ScriptUpd.AppendLine("SET NOCOUNT ON");
                // sqlcmd splits the script into batches at each GO line and sends them one by one,
                // so variables declared before a GO do not exist after it; that is why each job
                // block declares @JobName again.
                ScriptUpd.AppendLine("GO");

                // Compare with ignoreCase true, so "hotel" or "HOTEL" also gets these database
                // options.
                if (String.Compare(cmbApplications.Text, "Hotel", true) == 0)
                {
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET COMPATIBILITY_LEVEL = 100;");                    
                    ScriptUpd.AppendLine("GO");
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET AUTO_UPDATE_STATISTICS ON WITH NO_WAIT;");                    
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET AUTO_CREATE_STATISTICS ON WITH NO_WAIT;");                    
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET AUTO_UPDATE_STATISTICS_ASYNC OFF WITH NO_WAIT;");                    
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET AUTO_SHRINK OFF WITH NO_WAIT;");                    
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET AUTO_CLOSE OFF WITH NO_WAIT;");                    
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET QUOTED_IDENTIFIER ON WITH NO_WAIT;");                    
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET PAGE_VERIFY CHECKSUM  WITH NO_WAIT;");                    
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET CONCAT_NULL_YIELDS_NULL OFF WITH NO_WAIT;");                    
                    ScriptUpd.AppendLine("ALTER DATABASE [" + DataBaseName + "] SET ARITHABORT ON WITH NO_WAIT;");
                    ScriptUpd.AppendLine("GO");
                }

                // A cursor selects a DROP STATISTICS statement for each statistics object (not
                // index) on user tables that are not shipped by the system, and EXEC runs them one
                // at a time.
                ScriptUpd.AppendLine("Declare @CadSql Varchar(8000)");
                ScriptUpd.AppendLine("Declare MyCursor Cursor For");
                ScriptUpd.AppendLine("Select 'Drop Statistics [' +OBJECT_SCHEMA_NAME(SysIndexes.id)+'].[' + Object_Name(SysIndexes.Id) + '].[' + SysIndexes.name + ']'");
                ScriptUpd.AppendLine("From SysIndexes");
                ScriptUpd.AppendLine("Where \tIndexProperty(SysIndexes.Id, SysIndexes.Name, N'IsStatistics') = 1");
                ScriptUpd.AppendLine("\tAnd OBJECTPROPERTY(SysIndexes.Id,  N'IsUserTable') = 1");
                ScriptUpd.AppendLine("\tAnd OBJECTPROPERTY(SysIndexes.Id,  N'IsMSShipped') <> 1");
                ScriptUpd.AppendLine("  ");
                ScriptUpd.AppendLine("OPEN MyCursor");
                ScriptUpd.AppendLine("FETCH NEXT FROM MyCursor INTO @CadSql");
                ScriptUpd.AppendLine("While @@FETCH_STATUS = 0");
                ScriptUpd.AppendLine("BEGIN");
                ScriptUpd.AppendLine("\tEXEC (@CadSql)");
                ScriptUpd.AppendLine("\tSet @CadSql = ''");
                ScriptUpd.AppendLine("\tFETCH NEXT FROM MyCursor INTO @CadSql");
                ScriptUpd.AppendLine("END");
                ScriptUpd.AppendLine("  ");
                ScriptUpd.AppendLine("CLOSE MyCursor");
                ScriptUpd.AppendLine("DEALLOCATE MyCursor");
                ScriptUpd.AppendLine("GO");

                // Job name comes from the Parametr row 'NameJob', or is the database name when
                // that row is missing. The SQL Agent jobs enumerated by xp_sqlagent_enum_jobs go
                // into #enum_job; if no job of that name is listed, Return ends the batch after
                // dropping the temp table, otherwise the job is stopped when its state is 1.
                if (String.Compare(cmbApplications.Text, "Contabilidad", true) == 0)
                {
                    ScriptUpd.AppendLine("Declare @JobName  nvarchar(255)");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("If Exists(Select ValoPar From Parametr Where parametro = 'NameJob')");
                    ScriptUpd.AppendLine("Begin");
                    ScriptUpd.AppendLine("\tSelect  @JobName = ValoPar ");
                    ScriptUpd.AppendLine("\tFrom\tParametr ");
                    ScriptUpd.AppendLine("\tWhere\tParametro = 'NameJob'");
                    ScriptUpd.AppendLine("End");
                    ScriptUpd.AppendLine("Else");
                    ScriptUpd.AppendLine("Begin");
                    ScriptUpd.AppendLine("\tSelect\t@JobName = '" + JobDataBaseName + "'");
                    ScriptUpd.AppendLine("End\t");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("Declare\t@job_owner   sysname");
                    ScriptUpd.AppendLine("Select  @job_owner = SUSER_SNAME()");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("Create Table #enum_job (Job_ID uniqueidentifier, Last_Run_Date int, Last_Run_Time int, Next_Run_Date int, Next_Run_Time int, Next_Run_Schedule_ID int, Requested_To_Run int, Request_Source int, Request_Source_ID varchar(100), Running int, Current_Step int, Current_Retry_Attempt int, State int )       ");
                    ScriptUpd.AppendLine("Insert Into #enum_job");
                    ScriptUpd.AppendLine("Exec master.dbo.xp_sqlagent_enum_jobs 1, @job_owner");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("If Not Exists (Select * From #enum_job e ");
                    ScriptUpd.AppendLine("\t\t\t\tInner Join msdb.dbo.sysjobs j ");
                    ScriptUpd.AppendLine("\t\t\t\t\t\tOn e.job_id = j.job_id ");
                    ScriptUpd.AppendLine("\t\t\t\tWhere j.name = @JobName)");
                    ScriptUpd.AppendLine("Begin");
                    ScriptUpd.AppendLine("\tDrop Table #enum_job");
                    ScriptUpd.AppendLine("\tReturn");
                    ScriptUpd.AppendLine("End");
                    ScriptUpd.AppendLine("Else");
                    ScriptUpd.AppendLine("Begin");
                    ScriptUpd.AppendLine("\tIf Exists (Select * ");
                    ScriptUpd.AppendLine("\t\t\t\tFrom #enum_job e ");
                    ScriptUpd.AppendLine("\t\t\t\tInner Join msdb.dbo.sysjobs j ");
                    ScriptUpd.AppendLine("\t\t\t\t\t\tOn e.job_id = j.job_id ");
                    ScriptUpd.AppendLine("\t\t\t\tWhere j.name = @JobName And e.state = 1)");
                    ScriptUpd.AppendLine("\tBegin");
                    ScriptUpd.AppendLine("\t\tExec msdb.dbo.sp_stop_job @job_name = @JobName");
                    ScriptUpd.AppendLine("\tEnd");
                    ScriptUpd.AppendLine("End");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("Drop Table #enum_job");
                    ScriptUpd.AppendLine("GO");
                }

                // The body is followed by its own GO, so it ends a batch even when the file's
                // script has no trailing GO.
                ScriptUpd.AppendLine(ScriptSP.ToString());
                ScriptUpd.AppendLine("GO");

                // Same lookup as before the body, but here the job is started when it exists, is
                // enabled and its state is not 1.
                if (String.Compare(cmbApplications.Text, "Contabilidad", true) == 0)
                {
                    ScriptUpd.AppendLine("Declare @JobName  nvarchar(255)");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("If Exists(Select ValoPar From Parametr Where parametro = 'NameJob')");
                    ScriptUpd.AppendLine("Begin");
                    ScriptUpd.AppendLine("\tSelect  @JobName = ValoPar ");
                    ScriptUpd.AppendLine("\tFrom\tParametr ");
                    ScriptUpd.AppendLine("\tWhere\tParametro = 'NameJob'");
                    ScriptUpd.AppendLine("End");
                    ScriptUpd.AppendLine("Else");
                    ScriptUpd.AppendLine("Begin");
                    ScriptUpd.AppendLine("\tSelect\t@JobName = '" + JobDataBaseName + "'");
                    ScriptUpd.AppendLine("End\t");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("Declare\t@job_owner   sysname");
                    ScriptUpd.AppendLine("Select  @job_owner = SUSER_SNAME()");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("Create Table #enum_job (Job_ID uniqueidentifier, Last_Run_Date int, Last_Run_Time int, Next_Run_Date int, Next_Run_Time int, Next_Run_Schedule_ID int, Requested_To_Run int, Request_Source int, Request_Source_ID varchar(100), Running int, Current_Step int, Current_Retry_Attempt int, State int )       ");
                    ScriptUpd.AppendLine("Insert Into #enum_job");
                    ScriptUpd.AppendLine("Exec master.dbo.xp_sqlagent_enum_jobs 1, @job_owner");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("If Not Exists (Select * From #enum_job e ");
                    ScriptUpd.AppendLine("\t\t\t\tInner Join msdb.dbo.sysjobs j ");
                    ScriptUpd.AppendLine("\t\t\t\t\t\tOn e.job_id = j.job_id ");
                    ScriptUpd.AppendLine("\t\t\t\tWhere j.name = @JobName)");
                    ScriptUpd.AppendLine("Begin");
                    ScriptUpd.AppendLine("\tDrop Table #enum_job");
                    ScriptUpd.AppendLine("\tReturn");
                    ScriptUpd.AppendLine("End");
                    ScriptUpd.AppendLine("Else");
                    ScriptUpd.AppendLine("Begin");
                    ScriptUpd.AppendLine("\tIf Exists (Select * ");
                    ScriptUpd.AppendLine("\t\t\t\tFrom #enum_job e ");
                    ScriptUpd.AppendLine("\t\t\t\tInner Join msdb.dbo.sysjobs j ");
                    ScriptUpd.AppendLine("\t\t\t\t\t\tOn e.job_id = j.job_id ");
                    ScriptUpd.AppendLine("\t\t\t\tWhere j.name = @JobName And e.state <> 1 And j.enabled = 1)");
                    ScriptUpd.AppendLine("\tBegin");
                    ScriptUpd.AppendLine("\t\tExec msdb.dbo.sp_start_job @job_name = @JobName");
                    ScriptUpd.AppendLine("\tEnd");
                    ScriptUpd.AppendLine("End");
                    ScriptUpd.AppendLine("");
                    ScriptUpd.AppendLine("Drop Table #enum_job");
                    ScriptUpd.AppendLine("GO");
                }

                // When dbo.UserObjectsSnapshot exists it is emptied, then refilled with id, create
                // date and modify date of every non-shipped object in sys.objects; sp_executesql
                // keeps each statement uncompiled until the table check has passed.
                ScriptUpd.AppendLine("if object_id('dbo.UserObjectsSnapshot','U')  is not null");
                ScriptUpd.AppendLine("begin");
                ScriptUpd.AppendLine("exec sp_executesql N'Truncate table dbo.UserObjectsSnapshot';");
                ScriptUpd.AppendLine("end;");
                ScriptUpd.AppendLine("GO");
                ScriptUpd.AppendLine("if object_id('dbo.UserObjectsSnapshot','U')  is not null");
                ScriptUpd.AppendLine("begin");
                ScriptUpd.AppendLine("exec sp_executesql N'insert into dbo.UserObjectsSnapshot (id,fc,fm) select s.object_id,s.create_date,s.modify_date from sys.objects s where s.is_ms_shipped=0';");
                ScriptUpd.AppendLine("end;");
                ScriptUpd.AppendLine("GO");


                ScriptUpd.AppendLine("SET NOCOUNT OFF");
                ScriptUpd.AppendLine("GO");

                // Empties the results still held from LoadStep3's SpVersion query.
                MyDataSet.Clear();
                
                string strResult;
                StringBuilder PreviewResults;

                // For "Hotel", a Script file and "7.1" the temp file is
                // CommonApplicationData\HotelScript7.1act.tmp; one left from an earlier run is
                // removed first.
                if (System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + "act.tmp"))
                {
                    System.IO.File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + "act.tmp");
                }
                
                // Encoding.Default is the system's ANSI code page on .NET Framework, so the script
                // is written in that encoding.
                System.IO.File.WriteAllText(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + "act.tmp", ScriptUpd.ToString(), Encoding.Default);

                
                UpdateStatusLabel("Ejecutando Script...");

                using (Process ExecSql = new Process())
                {
                    // The port goes after a comma unless it is blank or "0", as in
                    // GenerateConnectionString: server "SRV" with port "1433" gives -S "SRV,1433".
                    ExecSql.StartInfo.FileName = SqlCmd;
                    // Every value goes through QuoteArgument. -U and -P are passed only for SQL
                    // Server authentication (index 1); otherwise sqlcmd connects with the Windows
                    // login. -o sends the script output to
                    // WelbeTiaLog<application><ServicePack|Script><version>.txt next to the
                    // executable, and -u makes that file Unicode.
                    ExecSql.StartInfo.Arguments = "-S " + QuoteArgument(cmbServer.Text + (txtPort.Text.Trim() == "0" || txtPort.Text.Trim() == string.Empty ? string.Empty : "," + txtPort.Text.Trim())) + " -d " + QuoteArgument(cmbDataBases.Text) + (cmbAuthentication.SelectedIndex == 1 ? " -U " + QuoteArgument(txtUserName.Text) + " -P " + QuoteArgument(txtPassword.Text) : string.Empty) + " -i " + QuoteArgument(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + "act.tmp") + " -o " + QuoteArgument(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt") + " -u";
                    // UseShellExecute must be false for the output redirection below and for
                    // CreateNoWindow to hide the console.
                    ExecSql.StartInfo.UseShellExecute = false;
                    ExecSql.StartInfo.RedirectStandardOutput = true;
                    ExecSql.StartInfo.RedirectStandardError = true;
                    ExecSql.StartInfo.CreateNoWindow = true;
                    ExecSql.Start();

                    // ReadToEnd returns only once sqlcmd closes its output stream, so reading
                    // before WaitForExit also keeps the child from blocking on a full pipe; the
                    // text is appended to the -o log.
                    System.IO.File.AppendAllText(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt", ExecSql.StandardOutput.ReadToEnd(), Encoding.Default);
                    ExecSql.WaitForExit();
                    System.IO.File.AppendAllText(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt", ExecSql.StandardOutput.ReadToEnd(), Encoding.Default);

                    ExecSql.Close();
                }

                // The log is read back whole, every Reg match is removed, and the result is
                // written over it.
                strResult = System.IO.File.ReadAllText(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt", Encoding.Default);
                strResult = Reg.Replace(strResult, "");
                System.IO.File.WriteAllText(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt", strResult, Encoding.Default);

                PreviewResults = new StringBuilder("");

                // Each line is lowercased and stripped of accents, and lines reporting a database
                // context change, in English or Spanish, are dropped; any other line, blank lines
                // included, stays in the log.
                using (StreamReader LogSqlRead = new StreamReader(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt", Encoding.Default))
                {
                    while ((strResult = LogSqlRead.ReadLine()) != null)
                    {
                        strResult = RemoverSignosAcentos(strResult.ToLower());

                        // Accent removal makes "Se cambió el contexto..." read "se cambio el
                        // contexto...", so one test covers both spellings.
                        if (strResult.Contains("changed database context to") || strResult.Contains("se cambio el contexto de la base"))
                            continue;

                        PreviewResults.AppendLine(strResult);
                    }
                }

                System.IO.File.WriteAllText(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt", PreviewResults.ToString(), Encoding.Default);

                // Length counts line breaks too, so a log left with only blank lines is still
                // recorded. A recorded log is later opened in Notepad; an empty one is deleted.
                if (System.IO.File.ReadAllText(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt", Encoding.Default).Length > 0)
                {
                    ExecutesResult.Add(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt", Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt");
                }
                else
                {
                    System.IO.File.Delete(Application.StartupPath + "\\WelbeTiaLog" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + ".txt");
                }

                // The temp script is removed once sqlcmd has finished with it.
                if (System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + "act.tmp"))
                {
                    System.IO.File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + "act.tmp");
                }

                NodeUpd = null;
                Updater = null;
                Thread.Sleep(1000);

                return 0;                    
            }
            catch (Exception ex)
            {                    
                // The name check is repeated so a name rejected above never builds a path to
                // delete. WelbeTiaErrorsLog.txt is replaced with just the exception message.
                if (IsPlainFileName(cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text) && System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + "act.tmp"))
                {
                    System.IO.File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + cmbApplications.Text + (ServicePack ? "ServicePack" : "Script") + txtVersion.Text + "act.tmp");
                }

                if (System.IO.File.Exists(Application.StartupPath + "\\WelbeTiaErrorsLog.txt"))
                {
                    System.IO.File.Delete(Application.StartupPath + "\\WelbeTiaErrorsLog.txt");
                }

                System.IO.File.WriteAllText(Application.StartupPath + "\\WelbeTiaErrorsLog.txt", ex.Message, Encoding.Default);
            
                NodeUpd = null;
                Updater = null;
                return 1;
            }
        }

        /// <summary>
        /// Maps each character found in the first string to the one at the same index in the
        /// second; both hold 21 characters, so "canción" gives "cancion" and "ñ" gives "n".
        /// Uppercase accented letters are not listed, so callers lowercase first, as UpdateDB does;
        /// any other character passes through.
        /// </summary>
        public static string RemoverSignosAcentos(string texto)
        {
            string conAcentos = "áàäéèëíìïóòöúùüñâêîôû";
            string sinAcentos = "aaaeeeiiiooouuunaeiou";
            string resultado = string.Empty;

            foreach (char letra in texto)
            {
                int pos = conAcentos.IndexOf(letra);
                if (pos > -1) resultado += sinAcentos.Substring(pos, 1);
                else resultado += letra.ToString();
            }
            return resultado;
        }

        /// <summary>
        /// Makes SQL Server authentication the default when none is chosen, then checks that
        /// SqlCmd.exe can be launched. Only whether the process starts matters: its exit code is
        /// not read, and an exception from Start shows panel5 with the setup message and returns.
        /// </summary>
        private void LoadStep2()
        {
            // BeginUpdate is matched by EndUpdate on both the failure and the success path.
            cmbServer.BeginUpdate();
            Servers = new DataTable();
            
            if (cmbAuthentication.SelectedIndex == -1)
            {
                cmbAuthentication.SelectedIndex = 1;
            }

            lblStatusStep1.Text = "Validando Linea de Comandos Sql...";
            lblStatusStep1.Visible = true;
            lblStatusStep1.Refresh();

            try
            {

                using (Process ValidateSqlCmd = new Process())
                {
                    ValidateSqlCmd.StartInfo.FileName = "SqlCmd.exe";
                    ValidateSqlCmd.StartInfo.Arguments = "-? \"exit\"";
                    ValidateSqlCmd.StartInfo.UseShellExecute = false;
                    ValidateSqlCmd.StartInfo.CreateNoWindow = true;
                    ValidateSqlCmd.Start();
                    ValidateSqlCmd.WaitForExit();
                    ValidateSqlCmd.Close();
                }
            }
            catch
            {
                LoadedServers = false;
                lblStatusStep1.Visible = false;
                lblStatusStep1.Text = "";
                cmbServer.EndUpdate();
                btnBack.Enabled = false;
                btnForward.Enabled = false;
                btnGenerate.Enabled = false;
                lblTitleE.ForeColor = Color.DarkRed;
                lblDescE.ForeColor = Color.DarkRed;
                lblTitleE.Text = "Actualización No Realizada";
                lblDescE.Text = "No se pudo llevar a cabo la actualización de la base de datos de su aplicación\n\nEs necesario tener instalados el SQL Native Client de 2005 y la Consola de SQL 2005, además esta última debe ser accesible desde la línea de comandos. Verifique esto y vuelva a intentar la actualización";
                // Controls[0] is panel1 here; btnForward_Click then finds panel1 gone, skips its
                // swap and disables Forward because panel5 is shown.
                splContMain.Panel2.Controls.Remove(splContMain.Panel2.Controls[0]);
                splContMain.Panel2.Controls.Add(panel5);
                return;
            }

            lblStatusStep1.Visible = false;
            lblStatusStep1.Text = "";                
            cmbServer.EndUpdate();
            // Server names typed by hand are completed from the items btnRefresh_Click added.
            cmbServer.AutoCompleteMode = AutoCompleteMode.Append;
            cmbServer.AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        /// <summary>
        /// On each entry to the database box MyConn is rebuilt from the current connection fields
        /// without a database, even when the list is already loaded. The list is queried only when
        /// LoadedDataBases is false and a server is given; it lists every database except master,
        /// tempdb, model and msdb, sorted by name. LoadedDataBases becomes true only when at least
        /// one row comes back.
        /// </summary>
        private void cmbDataBases_Enter(object sender, EventArgs e)
        {
            try
            {
                // The connection LoadStep3 left open is released before it is replaced.
                if (MyConn != null)
                    MyConn.Dispose();
                MyConn = new SqlConnection(GenerateConnectionString(cmbServer.Text, txtPort.Text, cmbAuthentication.SelectedIndex, txtUserName.Text, txtPassword.Text));

                if (LoadedDataBases || string.IsNullOrEmpty(cmbServer.Text.Trim()))                
                    return;                

                // SQL Server authentication with a blank user name skips the query with a message,
                // leaving the list empty.
                if (cmbAuthentication.SelectedIndex == 1 && string.IsNullOrEmpty(txtUserName.Text.Trim()))
                {
                    System.Windows.Forms.MessageBox.Show("Imposible recuperar la lista de Bases de Datos disponibles debido a inconsistencias en la información de conexión.\n\nVerifique la información de conexión proporcionada", General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    cmbDataBases.DroppedDown = false;
                    LoadedDataBases = false;
                    return;
                }
                
                cmbDataBases.BeginUpdate();
                cmbDataBases.Items.Clear();
                MyConn = new SqlConnection(GenerateConnectionString(cmbServer.Text, txtPort.Text, cmbAuthentication.SelectedIndex, txtUserName.Text, txtPassword.Text));
                MyAdapter = new SqlDataAdapter("select name from master..sysdatabases where name not in ('master', 'tempdb', 'model', 'msdb') order by name", MyConn);
                MyDataSet = new DataSet();
                MyAdapter.SelectCommand.CommandTimeout = 0;
                MyAdapter.Fill(MyDataSet);
                // MyConn is left closed here; LoadStep3 opens it.
                MyConn.Close();

                if (MyDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow SqlDatabasesRow in MyDataSet.Tables[0].Rows)
                    {
                        cmbDataBases.Items.Add(SqlDatabasesRow[0].ToString());
                    }
                    LoadedDataBases = true;
                }
                else
                {
                    LoadedDataBases = false;
                }
            }
            catch (Exception ex)
            {                
                // Any connection or query failure shows its message and leaves the list to be
                // queried again on the next entry.
                MessageBox.Show("No se pudo recuperar la lista de Bases de Datos.\n\n" + ex.Message, General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoadedDataBases = false;
            }
            finally
            {
                // Both objects are disposed, but the fields keep their references until LoadStep3
                // replaces them.
                if (MyAdapter != null)
                    MyAdapter.Dispose();
                if (MyDataSet != null)
                    MyDataSet.Dispose();
                cmbDataBases.EndUpdate();
                GC.Collect();
            }
        }

        /// <summary>
        /// Saves the server text before editing, for cmbServer_Leave.
        /// </summary>
        private void cmbServer_Enter(object sender, EventArgs e)
        {
            TempServer = cmbServer.Text;
        }

        /// <summary>
        /// Compares case-insensitively, so "SRV" changed to "srv" keeps the list, while a different
        /// server empties it and forces a new query on the next entry to the database box.
        /// </summary>
        private void cmbServer_Leave(object sender, EventArgs e)
        {
            if (String.Compare(TempServer, cmbServer.Text, true) != 0)
            {
                LoadedDataBases = false;
                cmbDataBases.BeginUpdate();
                cmbDataBases.Items.Clear();
                cmbDataBases.EndUpdate();
            }
        }

        /// <summary>
        /// "Windows" (index 0) disables user and password; any other choice, including none,
        /// enables them.
        /// </summary>
        private void cmbAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbAuthentication.SelectedIndex == 0)
            {
                txtUserName.Enabled = false;
                txtPassword.Enabled = false;
            }
            else
            {
                txtUserName.Enabled = true;
                txtPassword.Enabled = true;
            }
        }

        /// <summary>
        /// Opens MyConn and switches it to the chosen database when its current database differs,
        /// ignoring case. SpVersion is sent as command text, which SQL Server runs as a procedure
        /// call because it is the first statement of the batch; the first cell of the first row
        /// becomes CurrentVersion. No rows, or any other failure, shows the message and replaces
        /// panel2 with panel5.
        /// </summary>
        private void LoadStep3()
        {
            try
            {
                if (MyConn.State == ConnectionState.Closed)
                    MyConn.Open();

                if (!MyConn.Database.Equals(cmbDataBases.Text, StringComparison.CurrentCultureIgnoreCase))
                    MyConn.ChangeDatabase(cmbDataBases.Text);

                MyAdapter = null;
                MyDataSet = null;

                MyAdapter = new SqlDataAdapter("SpVersion", MyConn);
                MyDataSet = new DataSet();
                MyAdapter.SelectCommand.CommandTimeout = 0;
                MyAdapter.Fill(MyDataSet);

                if (!(MyDataSet.Tables[0].Rows.Count > 0))
                {
                    throw new Exception("No se pudo recuperar la versión de su Aplicación, por lo que no es posible continuar con el proceso.");
                }

                CurrentVersion = MyDataSet.Tables[0].Rows[0][0].ToString();

                // A file loaded before going back to step two is checked again against this
                // version; a mismatch clears the file fields.
                if (!string.IsNullOrEmpty(txtXMLPath.Text))
                    LoadingXML(txtXMLPath.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnBack.Enabled = false;
                btnForward.Enabled = false;
                btnGenerate.Enabled = false;
                splContMain.Panel2.Controls.Remove(splContMain.Panel2.Controls[0]);
                lblTitleE.ForeColor = Color.DarkRed;
                lblDescE.ForeColor = Color.DarkRed;
                lblTitleE.Text = "Proceso No Completado";
                lblDescE.Text = "No se pudo llevar a cabo la ejecución del Script en la base de datos de su aplicación.\n\nVerifique y valide su Versión.";
                splContMain.Panel2.Controls.Add(panel5);
            }
        }
        
        /// <summary>
        /// The dialog's result is not read: after Cancel, FileName keeps the value copied from
        /// txtXMLPath, so the same file (or none) is loaded again, and an empty path shows
        /// LoadingXML's warning.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            // Inicializar el openFileDialog
            openFileDialog1.DefaultExt = "xml";
            openFileDialog1.Filter = "Archivo Zenrilin|*.xml";
            openFileDialog1.Title = "Abrir Archivo";
            openFileDialog1.FileName = txtXMLPath.Text;

            // Abrir la ventana de consulta
            openFileDialog1.ShowDialog();
            txtXMLPath.Text = openFileDialog1.FileName;
            LoadingXML(txtXMLPath.Text);
        }
        
        /// <summary>
        /// Loads the file, checks its ZPP element and decrypts its attributes and body into the
        /// form's fields. Any failure shows a message and calls CleanFrame, which empties the path,
        /// application and version boxes that ValidateStep needs. ScriptSP changes only on success.
        /// </summary>
        private void LoadingXML(string XMLPath)
        {
            if (string.IsNullOrEmpty(XMLPath))
            {
                MessageBox.Show("Elija el archivo que desea ejecutar en su base de datos", General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnFind.Focus();
            }
            else
            {
                CryptorUpd = new ZenrilinSqlCrypt();
                Updater = new XmlDocument();
                // A null resolver keeps Load from fetching external DTDs or entities the file
                // refers to.
                Updater.XmlResolver = null;

                try
                {
                    Updater.Load(XMLPath);
                    // Takes the first ZEUSXML element and its first ZPP child; when either is
                    // missing an indexer returns null, and the NullReferenceException reaches the
                    // catch that reports an invalid file.
                    NodeUpd = (XmlElement)(((XmlElement)(Updater.GetElementsByTagName("ZEUSXML")[0])).GetElementsByTagName("ZPP")[0]);

                    // All five attributes must be present; zdp may be empty but not absent.
                    if (!NodeUpd.HasAttribute("Id") || !NodeUpd.HasAttribute("zvp") || !NodeUpd.HasAttribute("zap") || !NodeUpd.HasAttribute("ztp") || !NodeUpd.HasAttribute("zdp"))
                    {
                        throw new Exception("El archivo suministro no es un archivo valido de Script o Service Pack que pueda usted pueda ejecutar en su Base de Datos");
                    }

                    string IdUpd, VersionUpd, AppUpd, TypeUpd, DescUpd;

                    IdUpd = NodeUpd.GetAttribute("Id");
                    // Each attribute is decrypted and its Result read before the next DeCrypt call
                    // replaces it.
                    CryptorUpd.DeCrypt(NodeUpd.GetAttribute("zvp"));
                    VersionUpd = CryptorUpd.Result;
                    CryptorUpd.DeCrypt(NodeUpd.GetAttribute("zap"));
                    AppUpd = CryptorUpd.Result;
                    CryptorUpd.DeCrypt(NodeUpd.GetAttribute("ztp"));
                    TypeUpd = CryptorUpd.Result;

                    if (!string.IsNullOrEmpty(NodeUpd.GetAttribute("zdp")))
                    {
                        CryptorUpd.DeCrypt(NodeUpd.GetAttribute("zdp"));
                        DescUpd = CryptorUpd.Result;
                    }
                    else
                    {
                        DescUpd = string.Empty;
                    }

                    // Takes the file name after the last backslash or slash: "C:\Upd\Hotel Script
                    // 7.xml" gives "Hotel Script 7.xml". With neither the whole path is kept.
                    string XMLPathFile = XMLPath.Substring(XMLPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

                    // Id must equal the decrypted version, ignoring case, and the file name must
                    // start with "<app> <type> <version>" and end with ".xml", both
                    // case-sensitive. App "Hotel", type "Script" and version "7.1" accept "Hotel
                    // Script 7.1.xml" and "Hotel Script 7.1 copy.xml" but not "hotel script
                    // 7.1.xml". The version checked is the one in the file, so a file for every
                    // version is named "... ZenrilinAll.xml".
                    if (String.Compare(IdUpd, VersionUpd, true) != 0 || !XMLPathFile.StartsWith(AppUpd + " " + TypeUpd + " " + VersionUpd) || !XMLPathFile.EndsWith(".xml"))
                    {
                        throw new Exception("El archivo que usted suministro ha sido alterado, por lo tanto no puede ser usado.");
                    }

                    // A version of "ZenrilinAll" fits any database and takes the database's version.
                    // Any other version must equal CurrentVersion, ignoring case.
                    if (String.Compare(VersionUpd, "ZenrilinAll", true) != 0)
                    {
                        if (String.Compare(CurrentVersion, VersionUpd, true) != 0)
                        {
                            throw new Exception("El archivo suministrado solo puede ser ejecutado en la versión " + VersionUpd + " de " + AppUpd + ", y la versión de su base de datos es " + CurrentVersion);
                        }
                    }
                    else
                    {
                        VersionUpd = CurrentVersion;
                    }

                    // The element's inner text holds the encrypted script; AppendLine adds a line
                    // break after it.
                    CryptorUpd.DeCrypt(NodeUpd.InnerText);
                    ScriptSP.Length = 0;
                    ScriptSP.AppendLine(CryptorUpd.Result);

                    // Any type other than "Script", ignoring case, counts as a service pack.
                    if (String.Compare(TypeUpd, "Script", true) == 0)
                        ServicePack = false;
                    else
                        ServicePack = true;

                    txtVersion.Text = VersionUpd;
                    cmbApplications.Text = AppUpd;
                    rtxtDesc.Clear();
                    rtxtDesc.AppendText(DescUpd);
                }
                catch (NullReferenceException)
                {
                    MessageBox.Show("El archivo suministrado no corresponde a un archivo de Script o Service Pack Valido de Zenrilin.", General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CleanFrame();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CleanFrame();
                }
                finally
                {
                    NodeUpd = null;
                    Updater = null;
                    CryptorUpd = null;
                }
            }
        }

        /// <summary>
        /// Empties the file fields so ValidateStep rejects the file step until another file loads.
        /// </summary>
        private void CleanFrame()
        {
            txtXMLPath.Text = "";
            cmbApplications.Text = "";
            txtVersion.Text = "";
            rtxtDesc.Clear();
        }

        /// <summary>
        /// Fills the confirmation labels from the loaded file and chosen connection: Service Pack,
        /// version "7.1" and application "Hotel" give "Se va a ejecutar el Service Pack
        /// seleccionado de la version 7.1 de la aplicación Hotel."
        /// </summary>
        private void LoadStep4()
        {
            lblDescF.Text = "Se va a ejecutar el " + (ServicePack ? "Service Pack" : "Script") + " seleccionado de la version " + txtVersion.Text + " de la aplicación " + cmbApplications.Text + ".";
            lblDataBaseF.Text = "Base de Datos: " + cmbDataBases.Text;
            lblServerF.Text = "Servidor: " + cmbServer.Text;            
        }

        /// <summary>
        /// Builds the ADO.NET connection string. A blank port or "0" is left out; otherwise it
        /// follows a comma, so server "SRV" with port "1433" gives "Server = SRV,1433".
        /// Authentication 1 uses the user and password, quoted by SqlConnectionStringBuilder so a
        /// ';' or '=' in them stays part of the value; 0 and any other value use Windows
        /// authentication.
        /// </summary>
        private string GenerateConnectionString(string Server, string Port, int Authentication, string User, string Password)
        {
            Port = (Port.Trim() == "0" || Port.Trim() == string.Empty) ? string.Empty : "," + Port.Trim();

            switch (Authentication)
            {
                case 0:
                    return @"Server = " + Server + Port + "; Trusted_Connection = Yes; Integrated Security=SSPI; Connection Timeout = 30;"
                                + "Application Name = WelbeTia;";
                case 1:
                    return @"Server = " + Server + Port + "; " + new SqlConnectionStringBuilder { UserID = User, Password = Password }.ConnectionString + ";"
                                + "Connection Timeout = 30;Application Name = WelbeTia;";

            }

            return @"Server = " + Server + Port + "; Trusted_Connection = Yes; Integrated Security=SSPI; Connection Timeout = 30;"
                                + "Application Name = WelbeTia;";
        }

        /// <summary>
        /// Same rules as the overload above, with a Database key after the server;
        /// btnGenerate_Click uses it for the worker's connection so the trace query runs in the
        /// chosen database.
        /// </summary>
        private string GenerateConnectionString(string Server, string Port, int Authentication, string User, string Password, string Database)
        {
            Port = (Port.Trim() == "0" || Port.Trim() == string.Empty) ? string.Empty : "," + Port.Trim();

            switch (Authentication)
            {
                case 0:
                    return @"Server = " + Server + Port + "; Database = " + Database + "; Trusted_Connection = Yes; Integrated Security=SSPI; Connection Timeout = 30;"
                                + "Application Name = WelbeTia;";
                case 1:
                    return @"Server = " + Server + Port + "; Database = " + Database + "; " + new SqlConnectionStringBuilder { UserID = User, Password = Password }.ConnectionString + ";"
                                + "Connection Timeout = 30;Application Name = WelbeTia;";
            }

            return @"Server = " + Server + Port + "; Database = " + Database + "; Trusted_Connection = Yes; Integrated Security=SSPI; Connection Timeout = 30;"
                                + "Application Name = WelbeTia;";
        }
                
        /// <summary>
        /// The label is refreshed after each change because the UI thread stays busy in
        /// btnGenerate_Click, and without Refresh the new text would not show until it finished.
        /// </summary>
        private void UpdateStatusLabel(string Message)
        {
            lblStatusLabel.Visible = true;
            lblStatusLabel.Refresh();
            lblStatusLabel.Text = Message;
            lblStatusLabel.Refresh();
        }

        /// <summary>
        /// Same as the overload above, for any label passed in.
        /// </summary>
        private void UpdateStatusLabel(string Message, Label Dest)
        {
            Dest.Visible = true;
            Dest.Refresh();
            Dest.Text = Message;
            Dest.Refresh();
        }
        
        /// <summary>
        /// Shows the hover image (_02) of an enabled button; disabled buttons keep their disabled
        /// image.
        /// </summary>
        private void btnsMouse_Enter(object sender, EventArgs e)
        {
            Button btnGroup = (Button)sender;

            if (!btnGroup.Enabled)
                return;

            switch (btnGroup.Name)
            {
                case "btnCancel":
                    btnCancel.Image = WelbeTia.Properties.Resources.salir_02;
                    break;
                case "btnGenerate":
                    btnGenerate.Image = WelbeTia.Properties.Resources.procesar_02;
                    break;
                case "btnForward":
                    btnForward.Image = WelbeTia.Properties.Resources.adelante_02;
                    break;
                case "btnBack":
                    btnBack.Image = WelbeTia.Properties.Resources.atras_02;
                    break;
                case "btnFind":
                    btnBack.Image = WelbeTia.Properties.Resources.consulta_02;
                    break;
                case "btnRefresh":
                    btnRefresh.Image = WelbeTia.Properties.Resources.refrescar_02;
                    break;
            }
        }

        /// <summary>
        /// Restores the normal image (_01) when the pointer leaves an enabled button.
        /// </summary>
        private void btnsMouse_Leave(object sender, EventArgs e)
        {
            Button btnGroup = (Button)sender;

            if (!btnGroup.Enabled)
                return;

            switch (btnGroup.Name)
            {
                case "btnCancel":
                    btnCancel.Image = WelbeTia.Properties.Resources.salir_01;
                    break;
                case "btnGenerate":
                    btnGenerate.Image = WelbeTia.Properties.Resources.procesar_01;
                    break;
                case "btnForward":
                    btnForward.Image = WelbeTia.Properties.Resources.adelante_01;
                    break;
                case "btnBack":
                    btnBack.Image = WelbeTia.Properties.Resources.atras_01;
                    break;
                case "btnFind":
                    btnBack.Image = WelbeTia.Properties.Resources.consulta_01;
                    break;
                case "btnRefresh":
                    btnRefresh.Image = WelbeTia.Properties.Resources.refrescar_01;
                    break;
            }
        }

        /// <summary>
        /// Keeps each button's image in step with Enabled: _03 when it turns disabled, _01 when it
        /// turns enabled. Since the mouse handlers skip disabled buttons, the _03 image stays until
        /// the button is enabled again.
        /// </summary>
        private void btnEnabled_Changed(object sender, EventArgs e)
        {
            Button btnGroup = (Button)sender;

            if (!btnGroup.Enabled)
            {
                switch (btnGroup.Name)
                {
                    case "btnCancel":
                        btnCancel.Image = WelbeTia.Properties.Resources.salir_03;
                        break;
                    case "btnGenerate":
                        btnGenerate.Image = WelbeTia.Properties.Resources.procesar_03;
                        break;
                    case "btnForward":
                        btnForward.Image = WelbeTia.Properties.Resources.adelante_03;
                        break;
                    case "btnBack":
                        btnBack.Image = WelbeTia.Properties.Resources.atras_03;
                        break;
                    case "btnFind":
                        btnBack.Image = WelbeTia.Properties.Resources.consulta_03;
                        break;
                    case "btnRefresh":
                        btnRefresh.Image = WelbeTia.Properties.Resources.refrescar_03;
                        break;
                }
            }
            else
            {
                switch (btnGroup.Name)
                {
                    case "btnCancel":
                        btnCancel.Image = WelbeTia.Properties.Resources.salir_01;
                        break;
                    case "btnGenerate":
                        btnGenerate.Image = WelbeTia.Properties.Resources.procesar_01;
                        break;
                    case "btnForward":
                        btnForward.Image = WelbeTia.Properties.Resources.adelante_01;
                        break;
                    case "btnBack":
                        btnBack.Image = WelbeTia.Properties.Resources.atras_01;
                        break;
                    case "btnFind":
                        btnBack.Image = WelbeTia.Properties.Resources.consulta_01;
                        break;
                    case "btnRefresh":
                        btnRefresh.Image = WelbeTia.Properties.Resources.refrescar_01;
                        break;
                }
            }
        }

        /// <summary>
        /// ToolTipTitle is one property shared by every control on btnsToolTip, so it is set on
        /// each hover, just before that button's text.
        /// </summary>
        private void btnsMouse_Hover(object sender, EventArgs e)
        {
            string ToolTipTitle = "";
            string ToolTipDescription = "";

            switch (((Button)sender).Name)
            {
                case "btnCancel":
                    ToolTipTitle = "Terminar";
                    ToolTipDescription = "Salir.";
                    break;
                case "btnGenerate":
                    ToolTipTitle = "Ejecutar";
                    ToolTipDescription = "Ejecutar en la base de datos.";
                    break;
                case "btnForward":
                    ToolTipTitle = "Siguiente";
                    ToolTipDescription = "Va al paso siguiente.";
                    break;
                case "btnBack":
                    ToolTipTitle = "Atras";
                    ToolTipDescription = "Regresa al paso anterior.";
                    break;
                case "btnFind":
                    ToolTipTitle = "Examinar";
                    ToolTipDescription = "Buscar Archivo a Ejecutar.";
                    break;
                case "btnRefresh":
                    ToolTipTitle = "Actualizar";
                    ToolTipDescription = "Actualizar la lista de servidores.";
                    break;
            }

            btnsToolTip.ToolTipTitle = ToolTipTitle;
            btnsToolTip.SetToolTip((Control)sender, ToolTipDescription);
        }

        private void Main_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enumerates SQL Server instances on the network once; each row gives "SERVER" or
        /// "SERVER\INSTANCE", so "SRV" with instance "SQLEXPRESS" is listed as "SRV\SQLEXPRESS".
        /// Whether it succeeds or fails, the button is then disabled, and btnForward_Click enables
        /// it again on the next pass through the welcome step.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Servers = new DataTable();

            try
            {
                if (!LoadedServers)
                {
                    Servers = SqlDataSourceEnumerator.Instance.GetDataSources();

                    if (Servers.Rows.Count > 0)
                    {
                        foreach (DataRow ServerRow in Servers.Rows)
                        {
                            // cmbServer is Sorted, so the names appear in alphabetical order
                            // whatever order the enumeration returns.
                            cmbServer.Items.Add(ServerRow[0].ToString() + (ServerRow[1].ToString().Trim() != string.Empty ? "\\" + ServerRow[1].ToString().Trim() : string.Empty));
                        }
                    }

                    LoadedServers = true;
                }
            }
            catch (Exception ex)
            {
                // A failing enumeration leaves LoadedServers false, so a later click can try again
                // once the button is enabled.
                MessageBox.Show(ex.Message, General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                LoadedServers = false;
            }
            finally
            {
                cmbServer.AutoCompleteMode = AutoCompleteMode.Append;
                cmbServer.AutoCompleteSource = AutoCompleteSource.ListItems;
                btnRefresh.Enabled = false;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds btnsToolTip, created with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.splContMain = new System.Windows.Forms.SplitContainer();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.picZenrilin = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splContWelcome = new System.Windows.Forms.SplitContainer();
            this.lblStatusStep1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rtxtDesc = new System.Windows.Forms.RichTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblApplication = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.cmbApplications = new System.Windows.Forms.ComboBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtXMLPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblVersionStep = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblStatusLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblServerF = new System.Windows.Forms.Label();
            this.lblDataBaseF = new System.Windows.Forms.Label();
            this.lblDescF = new System.Windows.Forms.Label();
            this.lblTitleF = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblStatus1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPrimCon = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblDataBase = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.lblAuthentication = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.cmbAuthentication = new System.Windows.Forms.ComboBox();
            this.cmbServer = new System.Windows.Forms.ComboBox();
            this.cmbDataBases = new System.Windows.Forms.ComboBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblDescE = new System.Windows.Forms.Label();
            this.lblTitleE = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.splContMain.Panel1.SuspendLayout();
            this.splContMain.Panel2.SuspendLayout();
            this.splContMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picZenrilin)).BeginInit();
            this.panel1.SuspendLayout();
            this.splContWelcome.Panel2.SuspendLayout();
            this.splContWelcome.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // splContMain
            // 
            this.splContMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splContMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splContMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splContMain.IsSplitterFixed = true;
            this.splContMain.Location = new System.Drawing.Point(0, 0);
            this.splContMain.Name = "splContMain";
            this.splContMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splContMain.Panel1
            // 
            this.splContMain.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splContMain.Panel1.Controls.Add(this.btnRefresh);
            this.splContMain.Panel1.Controls.Add(this.btnForward);
            this.splContMain.Panel1.Controls.Add(this.btnBack);
            this.splContMain.Panel1.Controls.Add(this.btnGenerate);
            this.splContMain.Panel1.Controls.Add(this.lblTitle);
            this.splContMain.Panel1.Controls.Add(this.btnCancel);
            this.splContMain.Panel1.Controls.Add(this.picZenrilin);
            this.splContMain.Panel1MinSize = 55;
            // 
            // splContMain.Panel2
            // 
            this.splContMain.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splContMain.Panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splContMain.Panel2.BackgroundImage")));
            this.splContMain.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.splContMain.Panel2.Controls.Add(this.panel1);
            this.splContMain.Size = new System.Drawing.Size(594, 472);
            this.splContMain.SplitterDistance = 55;
            this.splContMain.SplitterWidth = 1;
            this.splContMain.TabIndex = 0;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRefresh.Enabled = false;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.Location = new System.Drawing.Point(382, 6);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(38, 39);
            this.btnRefresh.TabIndex = 7;
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnRefresh.MouseEnter += new System.EventHandler(this.btnsMouse_Enter);
            this.btnRefresh.MouseLeave += new System.EventHandler(this.btnsMouse_Leave);
            this.btnRefresh.MouseHover += new System.EventHandler(this.btnsMouse_Hover);
            // 
            // btnForward
            // 
            this.btnForward.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnForward.BackColor = System.Drawing.Color.Transparent;
            this.btnForward.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnForward.FlatAppearance.BorderSize = 0;
            this.btnForward.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnForward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnForward.Image = global::WelbeTia.Properties.Resources.adelante_01;
            this.btnForward.Location = new System.Drawing.Point(466, 6);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(38, 39);
            this.btnForward.TabIndex = 1;
            this.btnForward.UseVisualStyleBackColor = false;
            this.btnForward.EnabledChanged += new System.EventHandler(this.btnEnabled_Changed);
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            this.btnForward.MouseEnter += new System.EventHandler(this.btnsMouse_Enter);
            this.btnForward.MouseLeave += new System.EventHandler(this.btnsMouse_Leave);
            this.btnForward.MouseHover += new System.EventHandler(this.btnsMouse_Hover);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBack.Enabled = false;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Image = ((System.Drawing.Image)(resources.GetObject("btnBack.Image")));
            this.btnBack.Location = new System.Drawing.Point(424, 6);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(38, 39);
            this.btnBack.TabIndex = 0;
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.EnabledChanged += new System.EventHandler(this.btnEnabled_Changed);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnBack.MouseEnter += new System.EventHandler(this.btnsMouse_Enter);
            this.btnBack.MouseLeave += new System.EventHandler(this.btnsMouse_Leave);
            this.btnBack.MouseHover += new System.EventHandler(this.btnsMouse_Hover);
            // 
            // btnGenerate
            // 
            this.btnGenerate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnGenerate.BackColor = System.Drawing.Color.Transparent;
            this.btnGenerate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnGenerate.Enabled = false;
            this.btnGenerate.FlatAppearance.BorderSize = 0;
            this.btnGenerate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenerate.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerate.Image")));
            this.btnGenerate.Location = new System.Drawing.Point(508, 6);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(38, 39);
            this.btnGenerate.TabIndex = 2;
            this.btnGenerate.UseVisualStyleBackColor = false;
            this.btnGenerate.EnabledChanged += new System.EventHandler(this.btnEnabled_Changed);
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            this.btnGenerate.MouseEnter += new System.EventHandler(this.btnsMouse_Enter);
            this.btnGenerate.MouseLeave += new System.EventHandler(this.btnsMouse_Leave);
            this.btnGenerate.MouseHover += new System.EventHandler(this.btnsMouse_Hover);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(57, 11);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(315, 25);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "WelbeTia / Service Packs";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(550, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(38, 39);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.EnabledChanged += new System.EventHandler(this.btnEnabled_Changed);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseEnter += new System.EventHandler(this.btnsMouse_Enter);
            this.btnCancel.MouseLeave += new System.EventHandler(this.btnsMouse_Leave);
            this.btnCancel.MouseHover += new System.EventHandler(this.btnsMouse_Hover);
            // 
            // picZenrilin
            // 
            this.picZenrilin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picZenrilin.BackColor = System.Drawing.Color.Transparent;
            this.picZenrilin.Image = global::WelbeTia.Properties.Resources.ZENRILIN;
            this.picZenrilin.InitialImage = null;
            this.picZenrilin.Location = new System.Drawing.Point(6, 3);
            this.picZenrilin.Name = "picZenrilin";
            this.picZenrilin.Size = new System.Drawing.Size(45, 45);
            this.picZenrilin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picZenrilin.TabIndex = 6;
            this.picZenrilin.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splContWelcome);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(590, 412);
            this.panel1.TabIndex = 0;
            // 
            // splContWelcome
            // 
            this.splContWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splContWelcome.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splContWelcome.IsSplitterFixed = true;
            this.splContWelcome.Location = new System.Drawing.Point(0, 0);
            this.splContWelcome.Name = "splContWelcome";
            // 
            // splContWelcome.Panel2
            // 
            this.splContWelcome.Panel2.Controls.Add(this.lblStatusStep1);
            this.splContWelcome.Panel2.Controls.Add(this.label2);
            this.splContWelcome.Panel2.Controls.Add(this.label1);
            this.splContWelcome.Size = new System.Drawing.Size(590, 412);
            this.splContWelcome.SplitterDistance = 224;
            this.splContWelcome.SplitterWidth = 1;
            this.splContWelcome.TabIndex = 0;
            // 
            // lblStatusStep1
            // 
            this.lblStatusStep1.Location = new System.Drawing.Point(34, 339);
            this.lblStatusStep1.Name = "lblStatusStep1";
            this.lblStatusStep1.Size = new System.Drawing.Size(297, 17);
            this.lblStatusStep1.TabIndex = 2;
            this.lblStatusStep1.Text = ".";
            this.lblStatusStep1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblStatusStep1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(54, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(257, 50);
            this.label2.TabIndex = 1;
            this.label2.Text = "Bienvenido    a    Zenrilin \r\nScripts / Service Packs";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(31, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 202);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.rtxtDesc);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.lblApplication);
            this.panel3.Controls.Add(this.lblVersion);
            this.panel3.Controls.Add(this.txtVersion);
            this.panel3.Controls.Add(this.cmbApplications);
            this.panel3.Controls.Add(this.btnFind);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.txtXMLPath);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.lblVersionStep);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(590, 408);
            this.panel3.TabIndex = 1;
            // 
            // rtxtDesc
            // 
            this.rtxtDesc.Location = new System.Drawing.Point(316, 227);
            this.rtxtDesc.Name = "rtxtDesc";
            this.rtxtDesc.ReadOnly = true;
            this.rtxtDesc.Size = new System.Drawing.Size(241, 118);
            this.rtxtDesc.TabIndex = 24;
            this.rtxtDesc.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(257, 227);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Detalles";
            // 
            // lblApplication
            // 
            this.lblApplication.AutoSize = true;
            this.lblApplication.Location = new System.Drawing.Point(257, 166);
            this.lblApplication.Name = "lblApplication";
            this.lblApplication.Size = new System.Drawing.Size(56, 13);
            this.lblApplication.TabIndex = 26;
            this.lblApplication.Text = "Aplicación";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(257, 199);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(42, 13);
            this.lblVersion.TabIndex = 25;
            this.lblVersion.Text = "Versión";
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(316, 195);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.ReadOnly = true;
            this.txtVersion.Size = new System.Drawing.Size(210, 20);
            this.txtVersion.TabIndex = 23;
            // 
            // cmbApplications
            // 
            this.cmbApplications.BackColor = System.Drawing.SystemColors.Control;
            this.cmbApplications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cmbApplications.Enabled = false;
            this.cmbApplications.FormattingEnabled = true;
            this.cmbApplications.Location = new System.Drawing.Point(316, 162);
            this.cmbApplications.Name = "cmbApplications";
            this.cmbApplications.Size = new System.Drawing.Size(210, 18);
            this.cmbApplications.TabIndex = 22;
            // 
            // btnFind
            // 
            this.btnFind.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnFind.BackColor = System.Drawing.Color.Transparent;
            this.btnFind.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFind.FlatAppearance.BorderSize = 0;
            this.btnFind.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
            this.btnFind.Location = new System.Drawing.Point(524, 120);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(33, 29);
            this.btnFind.TabIndex = 21;
            this.btnFind.UseVisualStyleBackColor = false;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(257, 134);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Ruta XML";
            // 
            // txtXMLPath
            // 
            this.txtXMLPath.Location = new System.Drawing.Point(316, 130);
            this.txtXMLPath.Name = "txtXMLPath";
            this.txtXMLPath.ReadOnly = true;
            this.txtXMLPath.Size = new System.Drawing.Size(210, 20);
            this.txtXMLPath.TabIndex = 19;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(257, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(300, 44);
            this.label4.TabIndex = 18;
            this.label4.Text = "Ingrese  los   parámetros  de  conexión  al  servidor  donde  se encuentra la bas" +
                "e de datos sobre la que ejecutara el archivo ";
            // 
            // lblVersionStep
            // 
            this.lblVersionStep.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionStep.Location = new System.Drawing.Point(227, 28);
            this.lblVersionStep.Name = "lblVersionStep";
            this.lblVersionStep.Size = new System.Drawing.Size(361, 19);
            this.lblVersionStep.TabIndex = 16;
            this.lblVersionStep.Text = "Información del Archivo";
            this.lblVersionStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.lblStatusLabel);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.lblServerF);
            this.panel4.Controls.Add(this.lblDataBaseF);
            this.panel4.Controls.Add(this.lblDescF);
            this.panel4.Controls.Add(this.lblTitleF);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(590, 408);
            this.panel4.TabIndex = 1;
            // 
            // lblStatusLabel
            // 
            this.lblStatusLabel.Location = new System.Drawing.Point(227, 284);
            this.lblStatusLabel.Name = "lblStatusLabel";
            this.lblStatusLabel.Size = new System.Drawing.Size(361, 13);
            this.lblStatusLabel.TabIndex = 24;
            this.lblStatusLabel.Text = ".";
            this.lblStatusLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblStatusLabel.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(257, 237);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(293, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "Presione el botón Procesar para proceder con la ejecuación.";
            // 
            // lblServerF
            // 
            this.lblServerF.AutoSize = true;
            this.lblServerF.Location = new System.Drawing.Point(302, 187);
            this.lblServerF.Name = "lblServerF";
            this.lblServerF.Size = new System.Drawing.Size(52, 13);
            this.lblServerF.TabIndex = 22;
            this.lblServerF.Text = "Servidor: ";
            // 
            // lblDataBaseF
            // 
            this.lblDataBaseF.AutoSize = true;
            this.lblDataBaseF.Location = new System.Drawing.Point(302, 155);
            this.lblDataBaseF.Name = "lblDataBaseF";
            this.lblDataBaseF.Size = new System.Drawing.Size(83, 13);
            this.lblDataBaseF.TabIndex = 21;
            this.lblDataBaseF.Text = "Base de Datos: ";
            // 
            // lblDescF
            // 
            this.lblDescF.Location = new System.Drawing.Point(257, 74);
            this.lblDescF.Name = "lblDescF";
            this.lblDescF.Size = new System.Drawing.Size(304, 53);
            this.lblDescF.TabIndex = 20;
            // 
            // lblTitleF
            // 
            this.lblTitleF.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleF.Location = new System.Drawing.Point(227, 28);
            this.lblTitleF.Name = "lblTitleF";
            this.lblTitleF.Size = new System.Drawing.Size(361, 19);
            this.lblTitleF.TabIndex = 19;
            this.lblTitleF.Text = "Ejecutar Archivo";
            this.lblTitleF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.lblStatus1);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.lblPrimCon);
            this.panel2.Controls.Add(this.lblPort);
            this.panel2.Controls.Add(this.lblUserName);
            this.panel2.Controls.Add(this.lblDataBase);
            this.panel2.Controls.Add(this.lblServer);
            this.panel2.Controls.Add(this.lblAuthentication);
            this.panel2.Controls.Add(this.lblPassword);
            this.panel2.Controls.Add(this.cmbAuthentication);
            this.panel2.Controls.Add(this.cmbServer);
            this.panel2.Controls.Add(this.cmbDataBases);
            this.panel2.Controls.Add(this.txtPassword);
            this.panel2.Controls.Add(this.txtPort);
            this.panel2.Controls.Add(this.txtUserName);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(590, 408);
            this.panel2.TabIndex = 0;
            // 
            // lblStatus1
            // 
            this.lblStatus1.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus1.Location = new System.Drawing.Point(228, 340);
            this.lblStatus1.Name = "lblStatus1";
            this.lblStatus1.Size = new System.Drawing.Size(352, 18);
            this.lblStatus1.TabIndex = 20;
            this.lblStatus1.Text = ".";
            this.lblStatus1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(257, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(300, 44);
            this.label3.TabIndex = 1;
            this.label3.Text = "Ingrese  los   parámetros  de  conexión  al  servidor  donde  se encuentra  la  ba" +
                "se  de  datos  a  en la que  des\r\nea ejecutar el Script o Service Pack.";
            // 
            // lblPrimCon
            // 
            this.lblPrimCon.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrimCon.Location = new System.Drawing.Point(227, 28);
            this.lblPrimCon.Name = "lblPrimCon";
            this.lblPrimCon.Size = new System.Drawing.Size(361, 19);
            this.lblPrimCon.TabIndex = 0;
            this.lblPrimCon.Text = "Parámetros de Conexión y Aplicación";
            this.lblPrimCon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.BackColor = System.Drawing.Color.Transparent;
            this.lblPort.Location = new System.Drawing.Point(448, 154);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(41, 13);
            this.lblPort.TabIndex = 11;
            this.lblPort.Text = "Puerto:";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Location = new System.Drawing.Point(271, 180);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(46, 13);
            this.lblUserName.TabIndex = 12;
            this.lblUserName.Text = "Usuario:";
            // 
            // lblDataBase
            // 
            this.lblDataBase.AutoSize = true;
            this.lblDataBase.BackColor = System.Drawing.Color.Transparent;
            this.lblDataBase.Location = new System.Drawing.Point(271, 230);
            this.lblDataBase.Name = "lblDataBase";
            this.lblDataBase.Size = new System.Drawing.Size(80, 13);
            this.lblDataBase.TabIndex = 14;
            this.lblDataBase.Text = "Base de Datos:";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.BackColor = System.Drawing.Color.Transparent;
            this.lblServer.Location = new System.Drawing.Point(271, 128);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(49, 13);
            this.lblServer.TabIndex = 9;
            this.lblServer.Text = "Servidor:";
            // 
            // lblAuthentication
            // 
            this.lblAuthentication.AutoSize = true;
            this.lblAuthentication.BackColor = System.Drawing.Color.Transparent;
            this.lblAuthentication.Location = new System.Drawing.Point(271, 154);
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.Size = new System.Drawing.Size(75, 13);
            this.lblAuthentication.TabIndex = 10;
            this.lblAuthentication.Text = "Autenticación:";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Location = new System.Drawing.Point(271, 205);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(64, 13);
            this.lblPassword.TabIndex = 13;
            this.lblPassword.Text = "Contraseña:";
            // 
            // cmbAuthentication
            // 
            this.cmbAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAuthentication.FormattingEnabled = true;
            this.cmbAuthentication.Items.AddRange(new object[] {
            "Windows",
            "SQL Server"});
            this.cmbAuthentication.Location = new System.Drawing.Point(357, 150);
            this.cmbAuthentication.MaxDropDownItems = 10;
            this.cmbAuthentication.Name = "cmbAuthentication";
            this.cmbAuthentication.Size = new System.Drawing.Size(85, 21);
            this.cmbAuthentication.TabIndex = 3;
            this.cmbAuthentication.Tag = "";
            this.cmbAuthentication.SelectedIndexChanged += new System.EventHandler(this.cmbAuthentication_SelectedIndexChanged);
            // 
            // cmbServer
            // 
            this.cmbServer.FormattingEnabled = true;
            this.cmbServer.Location = new System.Drawing.Point(357, 124);
            this.cmbServer.MaxDropDownItems = 10;
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(183, 21);
            this.cmbServer.Sorted = true;
            this.cmbServer.TabIndex = 2;
            this.cmbServer.Tag = "cmbServer";
            this.cmbServer.Enter += new System.EventHandler(this.cmbServer_Enter);
            this.cmbServer.Leave += new System.EventHandler(this.cmbServer_Leave);
            // 
            // cmbDataBases
            // 
            this.cmbDataBases.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cmbDataBases.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbDataBases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBases.FormattingEnabled = true;
            this.cmbDataBases.Location = new System.Drawing.Point(357, 226);
            this.cmbDataBases.MaxDropDownItems = 10;
            this.cmbDataBases.Name = "cmbDataBases";
            this.cmbDataBases.Size = new System.Drawing.Size(183, 21);
            this.cmbDataBases.Sorted = true;
            this.cmbDataBases.TabIndex = 7;
            this.cmbDataBases.Tag = "";
            this.cmbDataBases.Enter += new System.EventHandler(this.cmbDataBases_Enter);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(357, 201);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(183, 20);
            this.txtPassword.TabIndex = 6;
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(495, 150);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(45, 20);
            this.txtPort.TabIndex = 4;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(357, 176);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(183, 20);
            this.txtUserName.TabIndex = 5;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.lblDescE);
            this.panel5.Controls.Add(this.lblTitleE);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(590, 408);
            this.panel5.TabIndex = 1;
            // 
            // lblDescE
            // 
            this.lblDescE.Location = new System.Drawing.Point(257, 72);
            this.lblDescE.Name = "lblDescE";
            this.lblDescE.Size = new System.Drawing.Size(303, 235);
            this.lblDescE.TabIndex = 25;
            // 
            // lblTitleE
            // 
            this.lblTitleE.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleE.Location = new System.Drawing.Point(227, 28);
            this.lblTitleE.Name = "lblTitleE";
            this.lblTitleE.Size = new System.Drawing.Size(361, 19);
            this.lblTitleE.TabIndex = 24;
            this.lblTitleE.Text = "Actualizar la Aplicación";
            this.lblTitleE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(588, 406);
            this.panel6.TabIndex = 1;
            // 
            // btnsToolTip
            // 
            this.btnsToolTip.IsBalloon = true;
            this.btnsToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(594, 472);
            this.Controls.Add(this.splContMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "Main";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WelbeTia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.splContMain.Panel1.ResumeLayout(false);
            this.splContMain.Panel1.PerformLayout();
            this.splContMain.Panel2.ResumeLayout(false);
            this.splContMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picZenrilin)).EndInit();
            this.panel1.ResumeLayout(false);
            this.splContWelcome.Panel2.ResumeLayout(false);
            this.splContWelcome.Panel2.PerformLayout();
            this.splContWelcome.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        /// <summary>
        /// Applies General.ZenrilinColors, so it needs the controls created by InitializeComponent.
        /// </summary>
        protected void Initialize()
        {            
            // Both colours come from General.ZenrilinColors: one for the form, one for the top
            // panel that holds the buttons.
            this.BackColor = General.ZenrilinColors.WindowsBackground;            
            splContMain.Panel1.BackColor = General.ZenrilinColors.TitleBar;
        }
    }
    // End of Namespace
}
