/*
 * Edits an IProperty node. A two-way binding pushes column name edits into the node as they are
 * typed. The public, internal and private radio buttons start from the node's GenerateAccess
 * number read as MemberAttributes. Checking a button then stores that button's Tag as the new
 * integer access value.
 */
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Selnebex.Elvono.Xml;



namespace Selnebex.Elvono.Client.Database.Impl {
  /// <summary>
  /// Interaction logic for PropertyControl.xaml
  /// </summary>
  public partial class PropertyControl : UserControl {
    readonly IProperty _propertyNode;


    public IProperty PropertyNode { get { return _propertyNode; } }


    public PropertyControl(IProperty propertyNode) {
      _propertyNode = propertyNode;
      InitializeComponent();
      SetControlBindings();
    }


    void SetControlBindings() {

      Binding nameBinding = GetNewPropertyNodeBinding( "GenerateName" );
      BindingOperations.SetBinding( txtColumnName, TextBox.TextProperty, nameBinding );

      var memberAttribute = MemberAttributes.Public;
      try {
        // The number is parsed as a MemberAttributes value. For example, 4096 (0x1000) gives
        // Assembly and selects internal, while 20480 (0x5000) gives Private. If parsing fails, the
        // value stays Public.
        memberAttribute = (MemberAttributes)Enum.Parse( typeof( MemberAttributes ), PropertyNode.GenerateAccess.ToString() );
      }
      catch {
        memberAttribute = MemberAttributes.Public;
      }

      // Any value other than exactly Assembly or Private, including combined flags, selects the
      // public button.
      switch ( memberAttribute ) {
        case MemberAttributes.Assembly:
          rdbInternalAccess.IsChecked = true;
          break;
        case MemberAttributes.Private:
          rdbPrivateAccess.IsChecked = true;
          break;
        case MemberAttributes.Public:
        default:
          rdbPublicAccess.IsChecked = true;
          break;
      }

      // These are hooked up after the starting selection, so that selection is not written back.
      rdbPublicAccess.Checked += Access_Checked;
      rdbInternalAccess.Checked += Access_Checked;
      rdbPrivateAccess.Checked += Access_Checked;
    }


    void Access_Checked( object sender, RoutedEventArgs e ) {

      var radioButton = (RadioButton)sender;

      PropertyNode.GenerateAccess = int.Parse( radioButton.Tag.ToString() );
    }


    Binding GetNewPropertyNodeBinding( string propertyName ) {
      var binding = new Binding( propertyName ) {
        Source = PropertyNode,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
      };

      return binding;
    }
  }
}
