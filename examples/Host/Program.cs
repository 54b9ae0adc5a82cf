// Does Visual Studio's part for the add-in, as far as it runs here, and no more:
//   generate <mapping file> [namespace]  runs the custom tool and prints the code it returns;
//   options                              shows the connection settings page; OK applies it.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell.Interop;
using Selnebex.Elvono.VsPackage.CodeGenerators;
using Selnebex.Elvono.VsPackage.Options;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// The host's service provider: it offers no service, so the generator uses C#.
        /// </summary>
        class NoServices : Microsoft.VisualStudio.OLE.Interop.IServiceProvider
        {
            public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
            {
                ppvObject = IntPtr.Zero;
                return unchecked((int)0x80004002);
            }
        }

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "generate")
            {
                Console.Write(Generate(Path.GetFullPath(args[1]), args.Length > 2 ? args[2] : "Generated"));
                return 0;
            }
            if (args.Length == 1 && args[0] == "options")
            {
                ShowOptions();
                return 0;
            }
            Console.Error.WriteLine("usage: Host.exe generate <mapping file> [namespace] | options");
            return 2;
        }

        public static string Generate(string path, string @namespace)
        {
            var generator = new ElvonoXmlClassGenerator();
            ((IObjectWithSite)generator).SetSite(new NoServices());
            string extension;
            ((IVsSingleFileGenerator)generator).DefaultExtension(out extension);
            Console.Error.WriteLine("Generating {0} code for {1}", extension, path);

            var output = new IntPtr[1];
            uint length;
            int result = ((IVsSingleFileGenerator)generator).Generate(path, File.ReadAllText(path), @namespace, output, out length, null);
            if (result != 0)
            {
                throw new COMException("Generate failed", result);
            }
            var bytes = new byte[length];
            Marshal.Copy(output[0], bytes, 0, (int)length);
            Marshal.FreeCoTaskMem(output[0]);
            return Encoding.Unicode.GetString(bytes).TrimStart('\uFEFF');
        }

        static void ShowOptions()
        {
            // Visual Studio puts the page's window into a native dialog container (user32), which
            // Mono does not have: the host takes the window that the page hands to that container.
            var page = new PersistenceOptions();
            var window = (Control)typeof(Microsoft.VisualStudio.Shell.DialogPage)
                .GetProperty("Window", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page, null);
            window.Dock = DockStyle.Fill;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var form = new Form { Text = "Options - Elvono - General", Width = 480, Height = 400, AcceptButton = ok };
            form.Controls.Add(window);
            form.Controls.Add(ok);
            if (form.ShowDialog() == DialogResult.OK)
            {
                page.SaveSettingsToStorage();
                Console.WriteLine("Saved the connection settings");
            }
        }
    }
}
