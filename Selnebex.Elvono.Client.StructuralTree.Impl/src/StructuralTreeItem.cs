/*
 * A tree view item whose header stacks a 16-pixel icon before a text block; its state chooses
 * which of the two supplied bitmaps the icon shows, and the display text lives in the text block
 * rather than in a field.
 */
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Selnebex.Elvono.Client.StructuralTree.Impl
{
    /// <summary>
    /// A tree item that shows the icon of its state before its display text.
    /// </summary>
    internal class StructuralTreeItem : TreeViewItem
    {
        private readonly BitmapSource _normal;
        private readonly BitmapSource _unchecked;
        private readonly Image _image = new Image { Width = 16, Height = 16, Margin = new System.Windows.Thickness(0, 0, 4, 0) };
        private readonly TextBlock _text = new TextBlock();
        private StructuralTreeItemState _state;

        public StructuralTreeItem(string displayText, object tag, BitmapSource normal, BitmapSource @unchecked, StructuralTreeItemState state)
        {
            _normal = normal;
            _unchecked = @unchecked;
            var header = new StackPanel { Orientation = Orientation.Horizontal };
            header.Children.Add(_image);
            header.Children.Add(_text);
            Header = header;
            Tag = tag;
            DisplayText = displayText;
            // Assigned through the property, so the setter sets the icon at construction as well.
            State = state;
        }

        public string DisplayText
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        public StructuralTreeItemState State
        {
            get { return _state; }
            set
            {
                _state = value;
                // Unchecked shows the unchecked bitmap; any other value shows the normal one.
                _image.Source = value == StructuralTreeItemState.Unchecked ? _unchecked : _normal;
            }
        }
    }
}
