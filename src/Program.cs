using System;
using System.Windows.Forms;

namespace WelbeTia
{
    internal static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or SetCompatibleTextRenderingDefault throws.
            Application.SetCompatibleTextRenderingDefault(false);

            //Validar el archivo de configuracion
            if (!Classes.General.ValidateConfigExpRegFile()) { Application.Exit(); return; }            

            // The configuration check stays outside this try, so an invalid file closes the app
            // without showing the crash message.
            try
            {
                Application.Run(new Forms.Main());
            }
            catch (Exception ex)
            {
                string Msg = "Se ha producido un error critico en el sistema.\n\n" +
                             ex.Message + "\n\n" + ex.StackTrace +
                             "\n\n" + "Si esta es la primera vez que ve este mensaje,  intente entrar nuevamente\nal sistema y continuar usandolo.\n\nSi el problema persiste favor comunicarse con Zenrilin Tecnología S.A.";


                // Main returns after this message, so the process ends.
                MessageBox.Show(Msg, Classes.General.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
