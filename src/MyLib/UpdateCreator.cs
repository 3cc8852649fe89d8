/*
 * Builds an updater program in the temp folder by compiling C# source held in the project
 * resources, then starts it with the update settings as arguments. Compiling and starting run on a
 * BackgroundWorker, so the caller returns at once. Compiler messages appear as message boxes, and
 * no process starts when compilation has errors. The arguments are positional: silent flag,
 * startup flag, manifest URL, current version, then executable path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.Diagnostics;
using MyOrganizer.Properties;
using System.ComponentModel;

namespace MyLib
{
    static class UpdateCreator
    {
        public static void CreateUpdater(string xmlFileURL, bool downloadOnStartup, bool silentUpdate)
        {
            // The path is fixed per product, so an updater left over from an earlier run is
            // deleted first.
            string OutputPath = Path.Combine(Path.GetTempPath(), Application.ProductName + "_Updater.exe");

            //delete updater if exists
            if (File.Exists(OutputPath))
            {
                try
                {
                    File.Delete(OutputPath);
                }
                catch (Exception)
                {
                    MessageBox.Show("Update cannot continue, please clean your Temp folder.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            //send commands for updater.exe
            string quote = '"'.ToString();
            string separator = quote + ' ' + quote;
            string silent = silentUpdate.ToString();
            string startup = downloadOnStartup.ToString();
            string versionCheck = Application.ProductVersion;
            string appName = Application.ExecutablePath;
            var cmds = quote + silent + separator + startup + separator + xmlFileURL + separator + versionCheck + separator + appName + quote;

            var bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                CodeDomProvider prov = CodeDomProvider.CreateProvider("CSharp");
                CompilerParameters param = new CompilerParameters();
                param.ReferencedAssemblies.Add("System.dll");
                param.ReferencedAssemblies.Add("System.Data.dll");
                param.ReferencedAssemblies.Add("System.IO.Compression.FileSystem.dll");
                param.ReferencedAssemblies.Add("System.Drawing.dll");
                param.ReferencedAssemblies.Add("System.IO.Compression.dll");
                param.ReferencedAssemblies.Add("System.Net.dll");
                param.ReferencedAssemblies.Add("System.Windows.Forms.dll");
                param.ReferencedAssemblies.Add("System.Xml.dll");
                // winexe builds a windowed program, so no console window opens when the updater
                // runs.
                param.CompilerOptions = "/target:winexe";
                param.OutputAssembly = OutputPath;
                CompilerResults results = prov.CompileAssemblyFromSource(param, Resources.UpdaterCode);
                // Errors also holds warnings, so warnings are shown too, while HasErrors below
                // counts only real errors.
                foreach (var error in results.Errors)
                {
                    MessageBox.Show(error.ToString());
                }
                // With errors there is no new updater to start.
                if (results.Errors.HasErrors)
                    return;
                ProcessStartInfo info = new ProcessStartInfo(OutputPath);
                info.Arguments = cmds;
                Process.Start(info);
            };
            bw.RunWorkerAsync();
        }
    }
}
