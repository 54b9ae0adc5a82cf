/*
 * Edits an IClass node. Two-way bindings write the table name text box and the generate check box
 * into the node on every change. The access radio buttons are set once from the node's
 * GenerateAccess number. Picking a button then stores that button's Tag back into GenerateAccess
 * as an integer.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

using Selnebex.Elvono.Xml;



namespace Selnebex.Elvono.Client.Database.Impl {
  /// <summary>
  /// Interaction logic for ClassControl.xaml
  /// </summary>
  public partial class ClassControl : UserControl {
    readonly IClass _node;


    public IClass Node {
      get { return _node; }
    }


    public ClassControl( IClass node ) {
      InitializeComponent();

      _node = node;
      SetControlBindings();
    }


    void SetControlBindings() {

      Binding editBinding = GetNewNodeBinding( "GenerateName" );
      BindingOperations.SetBinding( txtTableName, TextBox.TextProperty, editBinding );

      editBinding = GetNewNodeBinding( "Generate" );
      BindingOperations.SetBinding( chkGenerate, ToggleButton.IsCheckedProperty, editBinding );

      try {
        // GenerateAccess is parsed as a TypeAttributes number. For example, 0 gives NotPublic and
        // selects internal, while 1 gives Public and falls to the default branch.
        var typeAttribute = (TypeAttributes)Enum.Parse( typeof( TypeAttributes ), Node.GenerateAccess.ToString() );

        switch ( typeAttribute ) {
          case TypeAttributes.NotPublic:
          case TypeAttributes.Import:
            rdbInternalAccess.IsChecked = true;
            break;
          default:
            rdbPublicAccess.IsChecked = true;
            break;
        }
      }
      catch {
        // If parsing fails, the control falls back to the public button rather than leaving no
        // button selected.
        rdbPublicAccess.IsChecked = true;
      }

      // The handlers are attached only after the starting selection, so setting it above does not
      // write back to the node.
      rdbPublicAccess.Checked += Access_Checked;
      rdbInternalAccess.Checked += Access_Checked;
    }


    void Access_Checked( object sender, RoutedEventArgs e ) {

      var radioButton = (RadioButton)sender;

      Node.GenerateAccess = int.Parse( radioButton.Tag.ToString() );
    }


    Binding GetNewNodeBinding( string propertyName ) {
      var binding = new Binding( propertyName ) {
        Source = Node,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
      };

      return binding;
    }
  }
}
