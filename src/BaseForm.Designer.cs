using System.ComponentModel;
using System.Windows.Forms;

public partial class BaseForm
{
    private void InitializeComponent()
    {
        this.components = new Container();
        this.helpProvider = new HelpProvider();
        this.SuspendLayout();
        //
        // BaseForm
        //
        this.Name = "BaseForm";
        this.ResumeLayout(false);
    }
}
