// Stand-in for DevComponents.DotNetBar.MessageBoxEx, the message box of the DotNetBar control library,
// which has no served package: it shows the plain Windows Forms message box.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }
    }
}
