/*
 * Hosts the mapping-document editor inside the IDE. A window pane shows a WPF presenter and also
 * acts as the document data object, so the shell's load, dirty-check and save calls all go to that
 * presenter. The factory creates one pane per opened file and passes in the owning package and a
 * presenter. The shell then calls LoadDocData with the file path, and the pane keeps that path so
 * SaveDocData writes back to the same file; Save As and Save Copy As ask for a new file, and
 * RenameDocData follows the file when it is renamed or moved. The remaining persistence callbacks
 * report success without doing anything.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using Selnebex.Elvono.Client.WpfWindowPresenter;
using Selnebex.Elvono.VsPackage.Configuration;
using Selnebex.Elvono.VsPackage.Viewer;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace Selnebex.Elvono.VsPackage
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [ComSourceInterfaces(typeof(IVsTextViewEvents))]
    [ComVisible(true)]
    public sealed class ElvonoEditorPane : WindowPane, IVsPersistDocData
    {
        private readonly ElvonoFilePackage _elvonoFilePackage;
        private readonly IWpfWindowPresenter _wpfWindowPresenter;

        /// <summary>
        /// Set in LoadDocData, by Save As and by RenameDocData, and read by SaveDocData, so it stays
        /// null until the shell has loaded a document into this pane.
        /// </summary>
        private string _xmlDocumentStoragePath;

        public string XmlDocumentStoragePath
        {
            get { return _xmlDocumentStoragePath; }
            set { _xmlDocumentStoragePath = value; }
        }

        public ElvonoFilePackage ElvonoFilePackage
        {
            get { return _elvonoFilePackage; }
        }

        public IWpfWindowPresenter WpfWindowPresenter
        {
            get { return _wpfWindowPresenter; }
        }

        /// <summary>
        /// The package is handed to the WindowPane base as its service provider and is also kept
        /// for the ElvonoFilePackage property.
        /// </summary>
        public ElvonoEditorPane(ElvonoFilePackage elvonoFilePackage, IWpfWindowPresenter wpfWindowPresenter)
            : base(elvonoFilePackage)
        {
            _elvonoFilePackage = elvonoFilePackage;
            _wpfWindowPresenter = wpfWindowPresenter;

            // This is a static Windows Forms setting, so it turns off the cross-thread access
            // check for every control in the process, not just this pane.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// The shell hosts whatever this returns; the 'as' cast yields null when the presenter does
        /// not implement the Windows Forms window interface.
        /// </summary>
        public override IWin32Window Window
        {
            get { return WpfWindowPresenter as IWin32Window; }
        }

        int IVsPersistDocData.GetGuidEditorType(out Guid pClassID)
        {
            // Same GUID as the Guid attribute on ElvonoEditorFactory, which ties this document
            // data to the editor factory that created it.
            pClassID = new Guid(FactoryGuids.ElvonoEditorFactory);
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.IsDocDataDirty(out int pfDirty)
        {
            // The presenter's change flag is the only source of dirty state here; the shell treats
            // 1 as unsaved changes.
            pfDirty = WpfWindowPresenter.HasFileObjectChanged ? 1 : 0;
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.SetUntitledDocPath(string pszDocDataPath)
        {
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.LoadDocData(string pszMkDocument)
        {
            // The path is stored before loading so that a later save targets the same file.
            XmlDocumentStoragePath = pszMkDocument;
            WpfWindowPresenter.LoadFile(pszMkDocument);
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.SaveDocData(VSSAVEFLAGS dwSave, out string pbstrMkDocumentNew, out int pfSaveCanceled)
        {
            // Save As and Save Copy As write to a file the user picks; only Save As moves the pane
            // to it. Cancelling the dialog cancels the save.
            string path = XmlDocumentStoragePath;
            pbstrMkDocumentNew = null;
            pfSaveCanceled = 0;
            if (dwSave == VSSAVEFLAGS.VSSAVE_SaveAs || dwSave == VSSAVEFLAGS.VSSAVE_SaveCopyAs)
            {
                using (var dialog = new System.Windows.Forms.SaveFileDialog { FileName = path })
                {
                    if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        pfSaveCanceled = 1;
                        return VSConstants.S_OK;
                    }
                    path = dialog.FileName;
                }
            }
            WpfWindowPresenter.SaveFile(path);
            if (dwSave != VSSAVEFLAGS.VSSAVE_SaveCopyAs)
            {
                XmlDocumentStoragePath = path;
            }
            pbstrMkDocumentNew = path;
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.Close()
        {
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.OnRegisterDocData(uint docCookie, IVsHierarchy pHierNew, uint itemidNew)
        {
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.RenameDocData(uint grfAttribs, IVsHierarchy pHierNew, uint itemidNew, string pszMkDocumentNew)
        {
            XmlDocumentStoragePath = pszMkDocumentNew;
            return VSConstants.S_OK;
        }

        int IVsPersistDocData.IsDocDataReloadable(out int pfReloadable)
        {
            pfReloadable = 1;
            return VSConstants.S_FALSE;
        }

        int IVsPersistDocData.ReloadDocData(uint grfFlags)
        {
            if (Debugger.IsAttached) Debugger.Break();
            return VSConstants.E_NOTIMPL;
        }
    }
}
