using System;
using System.IO;
using System.Windows.Forms;
using WelbeTia.Classes;
using Xunit;

namespace WelbeTia.Tests
{
    public class StartAndFileTests
    {
        static readonly string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigExpReg.txt");

        [Fact]
        public void StartCheckPassesOnShippedFileAndFailsWhenMissingOrInvalid()
        {
            string Shipped = File.ReadAllText(ConfigPath);
            using (Wizard Ui = new Wizard(false))
            {
                try
                {
                    Assert.True(General.ValidateConfigExpRegFile());
                    Assert.Matches(new System.Text.RegularExpressions.Regex(General.RegExpText, System.Text.RegularExpressions.RegexOptions.IgnoreCase),
                        "Caution: Changing any part of an object name could break scripts and stored procedures.");

                    File.WriteAllText(ConfigPath, "(sin cerrar");
                    Assert.False(General.ValidateConfigExpRegFile());

                    File.Delete(ConfigPath);
                    Assert.False(General.ValidateConfigExpRegFile());
                }
                finally
                {
                    File.WriteAllText(ConfigPath, Shipped);
                }
                Assert.Equal(2, Ui.Messages.Count);
                Assert.Contains("no es válida", Ui.Messages[0]);
                Assert.Contains("No se encontró", Ui.Messages[1]);
            }
        }

        [Fact]
        public void DeCryptReadsEncryptedTextAndRefusesOtherText()
        {
            ZenrilinSqlCrypt Cryptor = new ZenrilinSqlCrypt();
            Cryptor.DeCrypt(Wizard.Encrypt("Versión 7"));
            Assert.Equal("Versión 7", Cryptor.Result);
            Assert.Throws<Exception>(() => Cryptor.DeCrypt("no es texto cifrado"));
            Assert.Equal(string.Empty, Cryptor.Result);
        }

        static Wizard Loaded(string Path, string CurrentVersion = "7")
        {
            Wizard Ui = new Wizard();
            Ui["CurrentVersion"] = CurrentVersion;
            Ui.SetText("txtXMLPath", Path);
            Ui.Call("LoadingXML", Path);
            return Ui;
        }

        [Fact]
        public void GoodFileFillsFieldsAndSetsType()
        {
            using (Wizard Ui = Loaded(Wizard.UpdateFile("Hotel", "Service Pack", "7", "PRINT 'hola'")))
            {
                Assert.Empty(Ui.Messages);
                Assert.Equal("Hotel", Ui.Text("cmbApplications"));
                Assert.Equal("7", Ui.Text("txtVersion"));
                Assert.Equal("Descripción de Hotel", Ui.Text("rtxtDesc"));
                Assert.True((bool)Ui["ServicePack"]);
                Assert.Equal("PRINT 'hola'" + Environment.NewLine, Ui["ScriptSP"].ToString());
            }
            using (Wizard Ui = Loaded(Wizard.UpdateFile("Hotel", "Script", "ZenrilinAll", "PRINT 'todas'"), "5.2"))
            {
                Assert.Empty(Ui.Messages);
                Assert.Equal("5.2", Ui.Text("txtVersion"));
                Assert.False((bool)Ui["ServicePack"]);
            }
        }

        [Theory]
        [InlineData("Hotel Script 8.xml", "7", "7", "alterado")]
        [InlineData(null, "8", "7", "alterado")]
        [InlineData(null, "7", "6", "solo puede ser ejecutado en la versión 7 de Hotel, y la versión de su base de datos es 6")]
        public void BadFileShowsReasonAndClearsFields(string FileName, string Id, string DatabaseVersion, string Reason)
        {
            string Path = Wizard.UpdateFile("Hotel", "Script", "7", "PRINT 'x'", Id, FileName);
            using (Wizard Ui = Loaded(Path, DatabaseVersion))
            {
                Assert.Contains(Reason, Assert.Single(Ui.Messages));
                Assert.Equal("", Ui.Text("txtXMLPath"));
                Assert.Equal("", Ui.Text("cmbApplications"));
                Assert.Equal("", Ui.Text("txtVersion"));
            }
        }

        [Fact]
        public void FileWithoutZppOrPathIsRefused()
        {
            string Path = Wizard.UpdateFile("Hotel", "Script", "7", "x");
            File.WriteAllText(Path, "<ZEUSXML><OTRO/></ZEUSXML>");
            using (Wizard Ui = Loaded(Path))
                Assert.Contains("no corresponde a un archivo de Script o Service Pack Valido", Assert.Single(Ui.Messages));
            using (Wizard Ui = Loaded(""))
                Assert.Equal("Elija el archivo que desea ejecutar en su base de datos", Assert.Single(Ui.Messages));
        }

        [Fact]
        public void StepTwoAndThreeChecks()
        {
            using (Wizard Ui = new Wizard())
            {
                ComboBox Authentication = (ComboBox)Ui["cmbAuthentication"];
                Assert.False((bool)Ui.Call("ValidateStep", "panel2"));
                Authentication.SelectedIndex = 1;
                Assert.False((bool)Ui.Call("ValidateStep", "panel2"));
                Ui.SetText("txtUserName", "sa");
                Assert.False((bool)Ui.Call("ValidateStep", "panel2"));
                ((ComboBox)Ui["cmbDataBases"]).Items.Add("Hotel");
                ((ComboBox)Ui["cmbDataBases"]).SelectedIndex = 0;
                Assert.True((bool)Ui.Call("ValidateStep", "panel2"));
                Assert.Equal(new[] { "Elija el tipo de autenticación a usar para la conexión",
                    "Indique el nombre de usuario con el que iniciara sesión en el servidor",
                    "Elija la base de datos que desea utilizar" }, Ui.Messages);

                Ui.Messages.Clear();
                Assert.False((bool)Ui.Call("ValidateStep", "panel3"));
                string Path = Wizard.UpdateFile("Hotel", "Script", "7", "PRINT 'x'");
                Ui["CurrentVersion"] = "7";
                Ui.SetText("txtXMLPath", Path);
                Ui.Call("LoadingXML", Path);
                Ui.Answer = DialogResult.No;
                Assert.False((bool)Ui.Call("ValidateStep", "panel3"));
                Ui.Answer = DialogResult.Yes;
                Assert.True((bool)Ui.Call("ValidateStep", "panel3"));
                Assert.Equal(3, Ui.Messages.Count);
                Assert.StartsWith("No se ha cargado", Ui.Messages[0]);
            }
        }

        [Fact]
        public void AccentsAndPortRule()
        {
            Assert.Equal("cancion pinguino ano", Forms.Main.RemoverSignosAcentos("canción pingüino año"));
            using (Wizard Ui = new Wizard())
            {
                Assert.StartsWith("Server = SRV,1433;", (string)Ui.Call("GenerateConnectionString", "SRV", " 1433 ", 1, "sa", "x"));
                Assert.StartsWith("Server = SRV;", (string)Ui.Call("GenerateConnectionString", "SRV", "0", 1, "sa", "x"));
                Assert.Contains("Integrated Security=SSPI", (string)Ui.Call("GenerateConnectionString", "SRV", "", 0, "", ""));
            }
        }
    }
}
