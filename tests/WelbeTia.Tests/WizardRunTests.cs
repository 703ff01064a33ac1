/*
 * Tests that drive the Wizard form step by step as a user would, by typing into controls with
 * SetText, calling private handlers by name with Call, and pre-setting Ui.Answer for any dialog.
 * They check Ui.Step (the visible panel), Ui.Messages, the end title and the SQL journal of a
 * StandIn server. Run builds on Connect, which builds on Forward, so each step's preconditions are
 * set up in the order the form needs them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelbeTia.Classes;
using Xunit;

namespace WelbeTia.Tests
{
    public class WizardRunTests
    {
        /// <summary>
        /// Common application data folder; the Hotel run expects its temporary file there to be
        /// gone afterwards.
        /// </summary>
        static readonly string TempFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        /// <summary>
        /// Invokes the Forward button handler directly with a null sender, the same way every other
        /// handler is called in these tests.
        /// </summary>
        static void Forward(Wizard Ui) { Ui.Call("btnForward_Click", null, EventArgs.Empty); }

        /// <summary>Welcome, then the connection fields and the database box as a person fills them.</summary>
        static void Connect(Wizard Ui, StandIn Server, string UserName = "sa", string Password = "clave")
        {
            // Leaves the welcome panel; it reaches panel2 only while StandIn.UsePath has not been
            // switched off.
            Forward(Ui);
            Ui.SetText("cmbServer", "127.0.0.1");
            Ui.SetText("txtPort", Server.Port.ToString());
            ((ComboBox)Ui["cmbAuthentication"]).SelectedIndex = 1;
            Ui.SetText("txtUserName", UserName);
            Ui.SetText("txtPassword", Password);
            // Entering the database box is what fills it, using the field values as they stand
            // now, so a field changed later needs another Enter call (see the Hotel case with a
            // changed password).
            Ui.Call("cmbDataBases_Enter", null, EventArgs.Empty);
        }

        /// <summary>Through the database and file steps to the end panel; returns the end title.</summary>
        static string Run(Wizard Ui, StandIn Server, string Database, string UpdateFile, string Application = null)
        {
            // The database must be one the box listed after Connect; the file is then loaded on
            // step three and Generate is pressed on step four.
            Connect(Ui, Server);
            ((ComboBox)Ui["cmbDataBases"]).SelectedItem = Database;
            Forward(Ui);
            Ui.SetText("txtXMLPath", UpdateFile);
            // The path is typed and then loaded under the same name, so the text box and the
            // loaded update file agree.
            Ui.Call("LoadingXML", UpdateFile);
            // An override is typed after loading, so it replaces whatever application text the
            // load left; the "Ho/tel" test uses this.
            if (Application != null)
                Ui.SetText("cmbApplications", Application);
            // Yes is set before this Forward so any question it raises is accepted; the run must
            // then stand on panel4.
            Ui.Answer = DialogResult.Yes;
            Forward(Ui);
            Assert.Equal("panel4", Ui.Step);
            // The end title tells the outcome; these tests see "Proceso Finalizado", "Proceso No
            // Completado" and "Proceso Realizado con Errores y Advertencias".
            Ui.Call("btnGenerate_Click", null, EventArgs.Empty);
            Assert.Equal("panel5", Ui.Step);
            return Ui.Text("lblTitleE");
        }

        /// <summary>
        /// The same Forward click leads to panel2 or straight to the end panel, depending on
        /// UsePath.
        /// </summary>
        [Fact]
        public void WelcomeGoesOnOnlyWithSqlCmd()
        {
            using (StandIn Server = new StandIn())
            {
                using (Wizard Ui = new Wizard())
                {
                    Forward(Ui);
                    Assert.Equal("panel2", Ui.Step);
                }
                // UsePath is static on StandIn, so it affects the wizard created next, not one
                // particular Ui.
                StandIn.UsePath(false);
                using (Wizard Ui = new Wizard())
                {
                    Forward(Ui);
                    Assert.Equal("panel5", Ui.Step);
                    Assert.Equal("Actualización No Realizada", Ui.Text("lblTitleE"));
                }
            }
        }

        /// <summary>
        /// Covers three ways of filling the box: a good login, a wrong password and an empty user
        /// name.
        /// </summary>
        [Fact]
        public void DatabaseBoxListsDatabasesOrShowsWhyNot()
        {
            using (StandIn Server = new StandIn())
            {
                using (Wizard Ui = new Wizard())
                {
                    Connect(Ui, Server);
                    Assert.Equal(new[] { "Contabilidad", "Hotel", "Nomina" }, ((ComboBox)Ui["cmbDataBases"]).Items.Cast<string>());
                    Assert.Empty(Ui.Messages);
                }
                using (Wizard Ui = new Wizard())
                {
                    // The wrong password leaves the box empty, and exactly one message carries the
                    // server's login error text.
                    Connect(Ui, Server, Password: "otra");
                    Assert.Empty(((ComboBox)Ui["cmbDataBases"]).Items);
                    Assert.Contains("Login failed for user 'sa'.", Assert.Single(Ui.Messages));
                }
                using (Wizard Ui = new Wizard())
                {
                    // With an empty user name, the single message is the wizard's own text rather
                    // than a server error.
                    Connect(Ui, Server, UserName: "");
                    Assert.Empty(((ComboBox)Ui["cmbDataBases"]).Items);
                    Assert.StartsWith("Imposible recuperar la lista", Assert.Single(Ui.Messages));
                }
            }
        }

        /// <summary>
        /// Leaving step two reads the database version: Contabilidad gives 5.2, Nomina lacks
        /// SpVersion, and Hotel with a changed password fails at login; both failures end on
        /// panel5.
        /// </summary>
        [Fact]
        public void StepThreeReadsVersionOrEnds()
        {
            using (StandIn Server = new StandIn())
            {
                using (Wizard Ui = new Wizard())
                {
                    Connect(Ui, Server);
                    ((ComboBox)Ui["cmbDataBases"]).SelectedItem = "Contabilidad";
                    Forward(Ui);
                    Assert.Equal("panel3", Ui.Step);
                    Assert.Equal("5.2", Ui["CurrentVersion"]);
                }
                using (Wizard Ui = new Wizard())
                {
                    Connect(Ui, Server);
                    ((ComboBox)Ui["cmbDataBases"]).SelectedItem = "Nomina";
                    Forward(Ui);
                    Assert.Equal("panel5", Ui.Step);
                    Assert.StartsWith("Could not find stored procedure 'SpVersion'.", Assert.Single(Ui.Messages));
                }
                using (Wizard Ui = new Wizard())
                {
                    Connect(Ui, Server);
                    ((ComboBox)Ui["cmbDataBases"]).SelectedItem = "Hotel";
                    // The box is entered again with the wrong password; across that call and the
                    // Forward, exactly one message is shown, carrying the login failure.
                    Ui.SetText("txtPassword", "otra");
                    Ui.Call("cmbDataBases_Enter", null, EventArgs.Empty);
                    Forward(Ui);
                    Assert.Equal("panel5", Ui.Step);
                    Assert.Contains("Login failed for user 'sa'.", Assert.Single(Ui.Messages));
                }
                // A file loaded on Hotel (7) is checked again once step two moves to Contabilidad
                // (5.2), and Generate is off again once Back leaves step four.
                using (Wizard Ui = new Wizard())
                {
                    Connect(Ui, Server);
                    ((ComboBox)Ui["cmbDataBases"]).SelectedItem = "Hotel";
                    Forward(Ui);
                    string UpdateFile = Wizard.UpdateFile("Hotel", "Script", "7", "PRINT 'x'");
                    Ui.SetText("txtXMLPath", UpdateFile);
                    Ui.Call("LoadingXML", UpdateFile);
                    Ui.Answer = DialogResult.Yes;
                    Forward(Ui);
                    // The first Back goes from panel4 to panel3 and must disable Generate; the
                    // second goes back to step two.
                    Ui.Call("btnBack_Click", null, EventArgs.Empty);
                    Assert.False(((Button)Ui["btnGenerate"]).Enabled);
                    Ui.Call("btnBack_Click", null, EventArgs.Empty);
                    ((ComboBox)Ui["cmbDataBases"]).SelectedItem = "Contabilidad";
                    // The first Forward rereads the version (5.2). The second checks the file
                    // loaded for version 7 against it, stays on panel3 with the mismatch as the
                    // second message, and empties txtVersion.
                    Forward(Ui);
                    Forward(Ui);
                    Assert.Equal("panel3", Ui.Step);
                    Assert.Contains("la versión de su base de datos es 5.2", Ui.Messages[1]);
                    Assert.Equal("", Ui.Text("txtVersion"));
                }
            }
        }

        [Fact]
        public void HotelScriptRunsWithTracesStoppedAndCleansUp()
        {
            using (StandIn Server = new StandIn())
            using (Wizard Ui = new Wizard())
            {
                Assert.Equal("Proceso Finalizado", Run(Ui, Server, "Hotel", Wizard.UpdateFile("Hotel", "Script", "7", "UPDATE Huespedes SET Activo = 1")));
                string Journal = Server.Journal("Hotel");
                // The journal holds the SQL sent to Hotel: a compatibility-level change and a
                // cursor are expected besides the script.
                Assert.Contains("ALTER DATABASE [Hotel] SET COMPATIBILITY_LEVEL = 100;", Journal);
                Assert.Contains("Declare MyCursor Cursor For", Journal);
                int Script = Journal.IndexOf("UPDATE Huespedes SET Activo = 1");
                // The lower bound Script + 1 requires the restore-trace query to appear strictly
                // after the start of the script.
                Assert.InRange(Journal.IndexOf(General.QueryRestoreDefaultTraceR), Script + 1, Journal.Length);

                // Each entry starts with "-- connection N": the trace query comes on a connection
                // that neither the script (sqlcmd) nor the restore (the wizard's own) uses.
                Func<int, string> ConnectionOf = At => Journal.Substring(Journal.LastIndexOf("-- connection", At), 20).Split('\n')[0];
                // ConnectionOf searches back from a position to the nearest "-- connection"
                // header, takes 20 characters and cuts at the newline; a header line "--
                // connection 3" yields exactly that text.
                string StopTrace = ConnectionOf(Journal.IndexOf(General.QueryStopTraceR));
                Assert.NotEqual(ConnectionOf(Script), StopTrace);
                Assert.NotEqual(ConnectionOf(Journal.IndexOf(General.QueryRestoreDefaultTraceR)), StopTrace);
                // Both file names come from database, application and version: "Hotel", "Script"
                // and "7" give HotelScript7, and a successful run leaves neither file behind.
                Assert.False(File.Exists(TempFolder + "/HotelScript7act.tmp"));
                Assert.False(File.Exists(Application.StartupPath + "/WelbeTiaLogHotelScript7.txt"));
            }
        }

        [Fact]
        public void ContabilidadRunStopsAndStartsTheJobAroundTheScript()
        {
            using (StandIn Server = new StandIn())
            using (Wizard Ui = new Wizard())
            {
                Assert.Equal("Proceso Finalizado", Run(Ui, Server, "Contabilidad", Wizard.UpdateFile("Contabilidad", "Service Pack", "5.2", "UPDATE Asientos SET Cerrado = 0")));
                string Journal = Server.Journal("Contabilidad");
                // The bounds place the script strictly after sp_stop_job and strictly before
                // sp_start_job.
                Assert.InRange(Journal.IndexOf("UPDATE Asientos SET Cerrado = 0"), Journal.IndexOf("sp_stop_job") + 1, Journal.IndexOf("sp_start_job") - 1);
                // Unlike the Hotel run, no compatibility change is sent to Contabilidad.
                Assert.DoesNotContain("ALTER DATABASE", Journal);
            }
        }

        [Fact]
        public void ScriptErrorKeepsCleanedLogAndOpensIt()
        {
            // Recorder holds a shell script named notepad.exe that writes its arguments to a file
            // named opened; chmod +x makes it runnable, so the test can see which file the wizard
            // opens.
            string Recorder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Recorder);
            File.WriteAllText(Path.Combine(Recorder, "notepad.exe"), "#!/bin/sh\nprintf '%s' \"$*\" > \"" + Recorder + "/opened\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(Recorder, "notepad.exe") + "\"").WaitForExit();
            string LogPath = Application.StartupPath + "/WelbeTiaLogHotelScript7.txt";

            using (StandIn Server = new StandIn())
            using (Wizard Ui = new Wizard())
            {
                // From here the notepad.exe the wizard starts is the recorder script, as the final
                // assertion on opened shows.
                StandIn.UsePath(true, Recorder);
                string Script = "use [Hotel]\nGO\nPRINT 'Atención: Revisión de Huéspedes'\n" +
                                "PRINT 'Caution: Changing any part of an object name could break scripts and stored procedures.'\n" +
                                "RAISERROR('Falló la migración', 16, 1)";
                Assert.Equal("Proceso No Completado", Run(Ui, Server, "Hotel", Wizard.UpdateFile("Hotel", "Script", "7", Script)));

                // The log kept after a failed run is lower-cased with accents removed, and the
                // Caution line and the context-change notice from use [Hotel] are dropped.
                string Log = File.ReadAllText(LogPath);
                Assert.Contains("atencion: revision de huespedes", Log);
                Assert.Contains("msg 50000, level 16, state 1", Log);
                Assert.Contains("fallo la migracion", Log);
                Assert.DoesNotContain("caution", Log);
                Assert.DoesNotContain("changed database context", Log);
                // Polls up to 50 times 100 ms, about five seconds, because the editor is started
                // without waiting for it.
                for (int Wait = 0; Wait < 50 && !File.Exists(Recorder + "/opened"); Wait++)
                    System.Threading.Thread.Sleep(100);
                // Backslashes are turned into slashes so the comparison holds whichever separator
                // the wizard writes.
                Assert.Equal(LogPath, File.ReadAllText(Recorder + "/opened").Replace('\\', '/'));
            }
            // Deleted here because a failed run keeps its log.
            File.Delete(LogPath);
            Directory.Delete(Recorder, true);
        }

        [Fact]
        public void ApplicationNameThatNoFileCanHoldEndsInModeOne()
        {
            using (StandIn Server = new StandIn())
            using (Wizard Ui = new Wizard())
            {
                // The "/" in "Ho/tel" cannot appear in a file name, so the run ends with warnings,
                // writes the reason to the errors log and never sends the script.
                Assert.Equal("Proceso Realizado con Errores y Advertencias", Run(Ui, Server, "Hotel", Wizard.UpdateFile("Hotel", "Script", "7", "PRINT 'x'"), "Ho/tel"));
                Assert.Equal("El nombre de la aplicación o la versión contiene caracteres no válidos para un nombre de archivo.",
                    File.ReadAllText(Application.StartupPath + "/WelbeTiaErrorsLog.txt"));
                Assert.DoesNotContain("PRINT 'x'", Server.Journal("Hotel"));
            }
            File.Delete(Application.StartupPath + "/WelbeTiaErrorsLog.txt");
        }

        [Fact]
        public void BackClearsServersAndClosingAsksBeforeTheEnd()
        {
            using (StandIn Server = new StandIn())
            using (Wizard Ui = new Wizard())
            {
                Forward(Ui);
                ((ComboBox)Ui["cmbServer"]).Items.Add("SRV");
                // The indexer also writes private fields, so a previously loaded server list can
                // be simulated.
                Ui["LoadedServers"] = true;
                Ui.Call("btnBack_Click", null, EventArgs.Empty);
                Assert.Equal("panel1", Ui.Step);
                Assert.Empty(((ComboBox)Ui["cmbServer"]).Items);
                Assert.False((bool)Ui["LoadedServers"]);

                // Answering No to the close question must cancel closing while on panel1.
                Ui.Answer = DialogResult.No;
                FormClosingEventArgs Closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Ui.Call("Main_FormClosing", null, Closing);
                Assert.True(Closing.Cancel);

                StandIn.UsePath(false);
                Forward(Ui);
                // On the end panel closing goes ahead, and Messages still holds a single entry, so
                // no question was asked this time.
                Assert.Equal("panel5", Ui.Step);
                Closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Ui.Call("Main_FormClosing", null, Closing);
                Assert.False(Closing.Cancel);
                Assert.Single(Ui.Messages);
            }
        }
    }
}
