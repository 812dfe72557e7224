// Stand-in for the host's GenericGUI library: the show helper and a small "please wait" dialog.
using System.Windows.Forms;

namespace GenericGUI
{
    public class Shower
    {
        public Shower(Form form)
        {
        }
    }

    public class ShowerWaitDialog
    {
        readonly IWin32Window owner;
        readonly Form form = new Form { Text = "Please wait", Width = 240, Height = 80 };

        public ShowerWaitDialog(IWin32Window owner)
        {
            this.owner = owner;
        }

        public void Show()
        {
            form.Show(owner);
        }

        public void Hide()
        {
            form.Hide();
        }
    }
}
