/*
 * Wraps a WPF element in a Windows Forms UserControl so a Forms host can show it, and passes file
 * loading, saving and change checks through to that element. The factory creates the element, and
 * the control's constructor places it in a docked ElementHost.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;

namespace Selnebex.Elvono.Client.WpfWindowPresenter.Impl
{
    internal class WpfWindowPresenterUserControlFactory : IWpfWindowPresenterFactory
    {
        /// <summary>
        /// Each call builds a new T with its parameterless constructor, so every presenter gets its
        /// own element.
        /// </summary>
        public IWpfWindowPresenter Create<T>() where T: UIElement, new()
        {
            var window = new T();

            return new WpfWindowPresenterUserControl(window);
        }
    }

    internal class WpfWindowPresenterUserControl: UserControl, IWpfWindowPresenter

    {
        private readonly IWpfWindowRepresentation _wpfWindowRepresentation;
        public IWpfWindowRepresentation WpfWindowRepresentation
        {
            get { return _wpfWindowRepresentation; }
        
        }

        internal WpfWindowPresenterUserControl(UIElement window)
        {
            // The `as` cast leaves the field null when the element lacks IWpfWindowRepresentation,
            // leaving the file members nothing to forward to.
            _wpfWindowRepresentation = window as IWpfWindowRepresentation;
            
            // Dock fill makes the WPF content resize with this control.
            var host = new ElementHost()
            {
                Dock = DockStyle.Fill,
                Child = window
            };

            Controls.Add(host);
        }


        public void LoadFile(string fileName)
        {
            WpfWindowRepresentation.LoadFile(fileName);
        }

        public void SaveFile(string filename)
        {
            WpfWindowRepresentation.SaveFile(filename);
        }

        public void Undo()
        {
            throw new NotImplementedException();
        }


        public bool HasFileObjectChanged
        {
            // Read through on every access, so the value reflects the element's current state.
            get { return WpfWindowRepresentation.HasFileObjectChanged; } 
        }
    }
}
