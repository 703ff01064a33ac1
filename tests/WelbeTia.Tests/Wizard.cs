using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using WelbeTia.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelbeTia.Tests
{
    /// <summary>
    /// A real Main reached by reflection. A Windows Forms timer answers every message box that
    /// opens while a call runs (MessageBox.Show blocks under Mono) and records its text.
    /// </summary>
    internal sealed class Wizard : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public readonly Main Form;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        readonly Timer Watcher = new Timer { Interval = 50 };
        readonly HashSet<Form> Answered = new HashSet<Form>();

        public Wizard(bool WithForm = true)
        {
            Watcher.Tick += AnswerMessageBoxes;
            Watcher.Start();
            if (WithForm)
            {
                // The program checks its settings file before any window opens.
                Assert.True(WelbeTia.Classes.General.ValidateConfigExpRegFile());
                Form = new Main();
            }
        }

        void AnswerMessageBoxes(object sender, EventArgs e)
        {
            foreach (Form Box in Application.OpenForms.Cast<Form>().ToList())
            {
                if (Box.GetType().Name != "MessageBoxForm" || !Answered.Add(Box))
                    continue;
                Messages.Add((string)Box.GetType().GetField("msgbox_text", Any).GetValue(Box));
                Box.DialogResult = Answer;
            }
        }

        public object Call(string Name, params object[] Args)
        {
            MethodInfo Method = typeof(Main).GetMethods(Any).Single(m => m.Name == Name && m.GetParameters().Length == Args.Length);
            try
            {
                return Method.Invoke(Method.IsStatic ? null : Form, Args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public object this[string Name]
        {
            get { return typeof(Main).GetField(Name, Any).GetValue(Form); }
            set { typeof(Main).GetField(Name, Any).SetValue(Form, value); }
        }

        public string Text(string Control) { return ((Control)this[Control]).Text; }

        public void SetText(string Control, string Value) { ((Control)this[Control]).Text = Value; }

        /// <summary>Name of the step panel now shown.</summary>
        public string Step { get { return ((SplitContainer)this["splContMain"]).Panel2.Controls[0].Name; } }

        public void Dispose()
        {
            Watcher.Dispose();
            if (Form != null)
                Form.Dispose();
        }

        /// <summary>Encrypts as the update file format says (README).</summary>
        public static string Encrypt(string Plain)
        {
            using (Aes Cipher = Aes.Create())
            using (SHA256 Hash = SHA256.Create())
            {
                Cipher.Key = Hash.ComputeHash(Encoding.UTF8.GetBytes("ZenrilinSqlCrypt"));
                Cipher.GenerateIV();
                byte[] Data = Encoding.UTF8.GetBytes(Plain);
                byte[] Sealed = Cipher.CreateEncryptor().TransformFinalBlock(Data, 0, Data.Length);
                return Convert.ToBase64String(Cipher.IV.Concat(Sealed).ToArray());
            }
        }

        /// <summary>Writes "&lt;app&gt; &lt;type&gt; &lt;version&gt;.xml" (or FileName) in a new folder.</summary>
        public static string UpdateFile(string App, string Type, string Version, string Script, string Id = null, string FileName = null)
        {
            string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Folder);
            string FilePath = Path.Combine(Folder, FileName ?? App + " " + Type + " " + Version + ".xml");
            File.WriteAllText(FilePath, "<ZEUSXML><ZPP Id=\"" + (Id ?? Version) + "\" zvp=\"" + Encrypt(Version) + "\" zap=\"" + Encrypt(App) +
                "\" ztp=\"" + Encrypt(Type) + "\" zdp=\"" + Encrypt("Descripción de " + App) + "\">" + Encrypt(Script) + "</ZPP></ZEUSXML>");
            return FilePath;
        }
    }
}
