/*
 * Shows document-level options as three pairs of radio buttons that choose whether tables, stored
 * procedures and views are ignored or generated. Each pair is first set from the document's
 * current flags. Checked handlers then write the choice back, with each button setting its flag to
 * one fixed value.
 */
using System.Windows;
using System.Windows.Controls;

using Selnebex.Elvono.Xml;



namespace Selnebex.Elvono.Client.Database.Impl {
  /// <summary>
  /// Interaction logic for DatabaseControl.xaml
  /// </summary>
  public partial class DatabaseControl : UserControl {
    readonly IDocument _document;


    public DatabaseControl( IDocument document ) {
      _document = document;
      InitializeComponent();

      SetControlBindings();
    }


    IDocument Document { get { return _document; } }


    void SetControlBindings() {
      if ( Document.IgnoreTables )
        rdbIgnoreTable.IsChecked = true;
      else
        rdbGenerateTables.IsChecked = true;

      if ( Document.IgnoreStoredProcedures )
        rdbIgnoreStoredProcedure.IsChecked = true;
      else
        rdbGenerateStoredProcedure.IsChecked = true;

      if ( Document.IgnoreViews )
        rdbIgnoreViews.IsChecked = true;
      else
        rdbGenerateViews.IsChecked = true;

      // These are attached after the starting selection, so setting it above does not change the
      // document.
      rdbIgnoreTable.Checked += ( s, e ) => Document.IgnoreTables = true;
      rdbGenerateTables.Checked += ( s, e ) => Document.IgnoreTables = false;
      rdbIgnoreStoredProcedure.Checked += ( s, e ) => Document.IgnoreStoredProcedures = true;
      rdbGenerateStoredProcedure.Checked += ( s, e ) => Document.IgnoreStoredProcedures = false;
      rdbIgnoreViews.Checked += ( s, e ) => Document.IgnoreViews = true;
      rdbGenerateViews.Checked += ( s, e ) => Document.IgnoreViews = false;
    }
  }
}
