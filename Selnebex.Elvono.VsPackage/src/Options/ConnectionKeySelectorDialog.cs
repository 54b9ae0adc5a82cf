/*
 * Asks for the connection key of a mapping document that has none: lists the keys of the saved
 * connection settings; OK returns the selected one.
 */
namespace Selnebex.Elvono.VsPackage.Options
{
    using System.Linq;
    using System.Windows.Forms;

    internal class ConnectionKeySelectorDialog : Form
    {
        private readonly ListBox _keys = new ListBox { Dock = DockStyle.Fill };

        public ConnectionKeySelectorDialog(IConnectionSettingsProvider connectionSettingsProvider)
        {
            Text = "Select a connection";
            Width = 320;
            Height = 240;
            StartPosition = FormStartPosition.CenterParent;
            _keys.Items.AddRange(connectionSettingsProvider.Keys.Cast<object>().ToArray());

            // The DialogResult on each button closes the modal form with that result, with no
            // click handler needed.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(_keys);
            Controls.Add(buttons);
            // Enter now acts as OK and Escape as Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Returns null when no key is selected. The method reads the selection whatever the dialog
        /// result was, so the caller must check ShowDialog's result first.
        /// </summary>
        public string GetSelectedConnectionKey()
        {
            return _keys.SelectedItem as string;
        }
    }
}
