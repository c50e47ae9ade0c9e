/*
 * Gives every derived window a common 9-point font, F1 help that opens the table of contents, and
 * an icon and taskbar button. Derived constructors run after this one, so their own settings win,
 * such as ShowIcon = false.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
///     Base form that sets the common font and help navigation of the application's windows.
/// </summary>
public partial class BaseForm : Form
{
    private IContainer components;
    protected internal HelpProvider helpProvider;
    private Label label3 = new System.Windows.Forms.Label();

    public BaseForm()
    {
        InitializeComponent();
        this.Font =
            new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);

        helpProvider.SetHelpNavigator(this, HelpNavigator.TableOfContents);

        ShowIcon = true;

        ShowInTaskbar = true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
