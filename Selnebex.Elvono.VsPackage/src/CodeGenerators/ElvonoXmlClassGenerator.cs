/*
 * Acts as a Visual Studio single-file generator that turns a database description file into
 * data-access source code. Visual Studio first sites the object through IObjectWithSite, then asks
 * for the output extension and calls Generate. Generate loads the description from its path and
 * fills one CodeDOM namespace through the table, view and stored-procedure generators resolved
 * from IocService. It then renders that namespace with the project's CodeDOM provider and returns
 * the text as a COM-allocated byte buffer. The stored site is the only state, and the code
 * provider is looked up through it.
 */
namespace  Selnebex.Elvono.VsPackage.CodeGenerators
{
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using Client.Database;
    using CodeDom;
    using Data;
    using global::Elvono.Persistence.Database;
    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.Designer.Interfaces;
    using Microsoft.VisualStudio.OLE.Interop;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using RegistrationAttributes;
    using Service;
    using Xml;
    using VSShell = Microsoft.VisualStudio.Shell.Interop.Constants;


    /// <summary>
    /// Registered twice under two different generator context GUIDs, both with design-time source
    /// generation.
    /// </summary>
    [ComVisible(true)]
    [CodeGeneratorRegistration(typeof (ElvonoXmlClassGenerator),
        "Jane Doe's .NET Elvono Class Generator", "{164B10B9-B200-11D0-8C61-00A0C91E29D5}",
        GeneratesDesignTimeSource = true)]
    [ProvideObject(typeof (ElvonoXmlClassGenerator))]
    [Guid("FF5C6CBC-0684-49c4-A961-BB4B5C0D28DB")]
    [CodeGeneratorRegistration(typeof (ElvonoXmlClassGenerator),
        "Jane Doe's .NET Elvono Class Generator", "{FAE04EC1-301F-11D3-BF4B-00C04F79EFBC}",
        GeneratesDesignTimeSource = true)]
    public class ElvonoXmlClassGenerator :
        IVsSingleFileGenerator, IObjectWithSite
    {
        #region IObjectWithSite Members

        /// <summary>
        /// Set by SetSite. GetSite and GetService only work after it is set.
        /// </summary>
        private object _site;

        void IObjectWithSite.GetSite(ref Guid riid, out IntPtr ppvSite)
        {
            if (_site == null)
            {
                // Calling GetSite before SetSite fails with E_FAIL rather than returning a null
                // pointer.
                throw new COMException("object is not sited", VSConstants.E_FAIL);
            }
            IntPtr pUnknownPointer = Marshal.GetIUnknownForObject(_site);
            IntPtr intPointer;
            // QueryInterface leaves the out pointer zero when the site lacks riid, which the next
            // check turns into E_NOINTERFACE.
            Marshal.QueryInterface(pUnknownPointer, ref riid, out intPointer);
            Marshal.Release(pUnknownPointer);
            if (intPointer == IntPtr.Zero)
            {
                throw new COMException("site does not support requested interface", VSConstants.E_NOINTERFACE);
            }
            ppvSite = intPointer;
        }

        void IObjectWithSite.SetSite(object pUnkSite)
        {
            _site = pUnkSite;
        }

        #endregion

        #region IVsSingleFileGenerator Members

        int IVsSingleFileGenerator.DefaultExtension(out string pbstrDefaultExtension)
        {
            // GetLanguage returns the provider's file extension, or "C#" if that fails, and the
            // result is used as a language name. For example, "cs" gives a provider whose
            // FileExtension yields ".cs".
            string language = GetLanguage();
            pbstrDefaultExtension = string.Format(".{0}", CodeDomProvider.CreateProvider(language).FileExtension);
            return VSConstants.S_OK;
        }

        int IVsSingleFileGenerator.Generate(string wszInputFilePath, string bstrInputFileContents,
                                            string wszDefaultNamespace, IntPtr[] rgbOutputFileContents,
                                            out uint pcbOutput, IVsGeneratorProgress pGenerateProgress)
        {
            // The description is loaded from the input path; the contents string passed in is not
            // read.
            IDocument document = IocService.GetObject<IDocumentFactory>().Create(wszInputFilePath);
            CodeCompileUnit compileUnit = new CodeCompileUnit();
            // Starts from an empty import list. The namespace name is then taken from the
            // project's default namespace.
            CodeNamespace codeNamespace =
                IocService.GetObject<INamespaceCodeFactory>().Create(new string[] {});
            codeNamespace.Name = wszDefaultNamespace;
            compileUnit.Namespaces.Add(codeNamespace);

            // Each ignore flag skips one generator. All three add to the same namespace in the
            // order tables, views, stored procedures.
            if (!document.IgnoreTables)
            {
                IocService.GetObject<TableCodeGenerator>().GenerateCode(codeNamespace, document);
            }

            if (!document.IgnoreViews)
            {
                IocService.GetObject<ViewCodeGenerator>().GenerateCode(codeNamespace, document);
            }

            if (!document.IgnoreStoredProcedures)
            {
                IocService.GetObject<StoredProcedureCodeGenerator>().GenerateCode(codeNamespace, document);
            }

            // Uses the same provider lookup as DefaultExtension, so the emitted language matches
            // the advertised extension.
            return GenerateByteCode(GetCodeProvider(), compileUnit, rgbOutputFileContents, out pcbOutput);
        }

        #endregion

        #region Privates

        /// <summary>
        /// Renders the compile unit with C-style bracing and no blank lines between members. It
        /// then prefixes the encoding's preamble to the encoded text.
        /// </summary>
        private static int GenerateByteCode(CodeDomProvider codeProvider, CodeCompileUnit compileUnit,
                                            IntPtr[] rgbOutputFileContents, out uint pcbOutput)
        {
            using (StringWriter stringWriter = new StringWriter(new StringBuilder()))
            {
                CodeGeneratorOptions options = new CodeGeneratorOptions();
                options.BlankLinesBetweenMembers = false;
                options.BracingStyle = "C";
                codeProvider.GenerateCodeFromCompileUnit(compileUnit, stringWriter, options);

                // StringWriter reports UTF-16, so the bytes are UTF-16 and start with its
                // byte-order mark.
                Encoding encoding = Encoding.GetEncoding(stringWriter.Encoding.WindowsCodePage);
                byte[] byteArrayPreamble = encoding.GetPreamble();
                int preambleLength = byteArrayPreamble.Length;

                byte[] byteArrayContent = encoding.GetBytes(stringWriter.ToString());

                // Grows the preamble array to hold the content; the content is then copied in
                // directly after the preamble bytes.
                Array.Resize(ref byteArrayPreamble, preambleLength + byteArrayContent.Length);


                Array.Copy(byteArrayContent, 0, byteArrayPreamble, preambleLength, byteArrayContent.Length);

                byte[] codeBytes = byteArrayPreamble;
                if (codeBytes == null)
                {
                    pcbOutput = 0;
                    return VSConstants.E_FAIL;
                }

                int length = codeBytes.Length;
                // Output memory comes from the COM task allocator because the caller takes
                // ownership of rgbOutputFileContents[0] and frees it.
                rgbOutputFileContents[0] = Marshal.AllocCoTaskMem(length);
                Marshal.Copy(codeBytes, 0, rgbOutputFileContents[0], length);
                pcbOutput = (uint) length;
            }

            return VSConstants.S_OK;
        }

        /// <summary>
        /// Any exception from the provider lookup, such as an unsited object, falls back to "C#".
        /// </summary>
        private string GetLanguage()
        {
            try
            {
                CodeDomProvider provider = GetCodeProvider();
                return provider.FileExtension;
            }
            catch (Exception)
            {
                return "C#";
            }
        }

        private CodeDomProvider GetCodeProvider()
        {
            // Asks the host for the project's CodeDOM provider. If the service is unavailable, it
            // falls back to a C# provider.
            IVSMDCodeDomProvider codeProvider =
                GetService(typeof (SVSMDCodeDomProvider)) as IVSMDCodeDomProvider;
            if (codeProvider != null)
            {
                return codeProvider.CodeDomProvider as CodeDomProvider;
            }
            return CodeDomProvider.CreateProvider("C#");
        }

        private object GetService(Type serviceType)
        {
            // The site is expected to be an OLE service provider. The managed ServiceProvider
            // wrapper adapts it to a Type-based lookup.
            Microsoft.VisualStudio.OLE.Interop.IServiceProvider serviceProvider =
                _site as Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

            return new ServiceProvider(serviceProvider).GetService(serviceType);
        }

        #endregion
    }
}
