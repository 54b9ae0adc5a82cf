/*
 * The options page of the connection settings: its window lists the saved entries and lets the
 * user add, update and remove one; applying the page saves them to ConnectionSettings.xml.
 */
namespace Selnebex.Elvono.VsPackage.Options
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Microsoft.VisualStudio.Shell;

    [Guid(GuidList.GuidProvideOptionPage)]
    public class PersistenceOptions : DialogPage
    {
        /// <summary>
        /// Add, Update, Remove and Save all go through this one provider instance for the lifetime
        /// of the page.
        /// </summary>
        private readonly IConnectionSettingsProvider _provider = new ConnectionSettingsProvider();
        private readonly ListBox _keys = new ListBox { Dock = DockStyle.Fill };
        private readonly TextBox _id = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox _connectionString = new TextBox { Dock = DockStyle.Top };
        private readonly ComboBox _type = new ComboBox { Dock = DockStyle.Top };
        private UserControl _window;

        protected override IWin32Window Window
        {
            // The window is built on the first read and then cached. Building it again would add
            // the type items and the selection handler a second time.
            get { return _window ?? (_window = CreateWindow()); }
        }

        /// <summary>
        /// Called when the page is applied: writes the entries to the settings file.
        /// </summary>
        public override void SaveSettingsToStorage()
        {
            _provider.Save();
        }

        /// <summary>
        /// Overridden with an empty body, so DialogPage's own loading does not run; the list shows
        /// whatever the provider returns when the window is built.
        /// </summary>
        public override void LoadSettingsFromStorage()
        {
        }

        private UserControl CreateWindow()
        {
            // The combo box keeps its default style, which allows free text. Because _type.Text is
            // what gets saved, a typed value that is not in this list is stored as typed.
            _type.Items.AddRange(new object[] { "MySqlClient", "SQLiteClient", "OracleClient", "SqlClient", "OleDbClient", "VistaDbClient" });
            // Clearing the list in ShowKeys also raises this event with no selected item.
            // ShowEntry ignores null, so the text fields keep their last values.
            _keys.SelectedIndexChanged += (s, e) => ShowEntry(_keys.SelectedItem as string);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(CreateButton("Add", () => _provider.AddEntry(_id.Text, _connectionString.Text, _type.Text)));
            // With no selection, && returns false without calling the provider, and the list is
            // not refreshed.
            buttons.Controls.Add(CreateButton("Update", () => _keys.SelectedItem != null && _provider.UpdateEntry(_keys.SelectedItem as string, _id.Text, _connectionString.Text, _type.Text)));
            buttons.Controls.Add(CreateButton("Remove", () => _keys.SelectedItem != null && _provider.RemoveEntry(_keys.SelectedItem as string)));

            var window = new UserControl();
            window.Controls.Add(_keys);
            window.Controls.Add(_type);
            window.Controls.Add(CreateLabel("Type"));
            window.Controls.Add(_connectionString);
            window.Controls.Add(CreateLabel("Connection string"));
            window.Controls.Add(_id);
            window.Controls.Add(CreateLabel("Id"));
            window.Controls.Add(buttons);
            ShowKeys();
            return window;
        }

        /// <summary>
        /// The change delegate reports whether anything changed; the list is reloaded only when it
        /// returns true.
        /// </summary>
        private Button CreateButton(string text, Func<bool> change)
        {
            var button = new Button { Text = text };
            button.Click += (s, e) =>
            {
                if (change())
                {
                    ShowKeys();
                }
            };
            return button;
        }

        private static Label CreateLabel(string text)
        {
            return new Label { Text = text, Dock = DockStyle.Top, Height = 16 };
        }

        private void ShowKeys()
        {
            // The list is cleared first so that a refresh does not duplicate keys; as a side
            // effect, the current selection is lost.
            _keys.Items.Clear();
            foreach (string key in _provider.Keys)
            {
                _keys.Items.Add(key);
            }
        }

        private void ShowEntry(string key)
        {
            // A null key and a key the provider cannot find both leave the fields as they are.
            IEntry entry = key == null ? null : _provider.GetEntryByKey(key);
            if (entry != null)
            {
                _id.Text = entry.Id;
                _connectionString.Text = entry.ConnectionString;
                _type.Text = entry.Type;
            }
        }
    }
}
