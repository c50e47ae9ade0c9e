/*
 * Shows a fixed-size About box whose text comes from the executing assembly by reflection. The
 * constructor builds the controls, then overwrites the caption and the four labels with the helper
 * results. Each attribute helper returns an empty string when its attribute is absent, and the
 * title falls back to the assembly's file name. The two link labels hand their text to
 * Process.Start, the e-mail one with a mailto: prefix. The OK button is the AcceptButton and
 * returns DialogResult.Cancel, so either Enter or a click closes the box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
///     About box showing the product, version, copyright and company of the application.
/// </summary>
internal sealed class AboutDialog : BaseForm
{
    private IContainer components;
    private Button okButton;
    private Label label1;
    private Label label2;
    private Label label3;
    private Label label4;
    private Panel panel1;
    private PictureBox pictureBox1;
    private LinkLabel linkLabel1;
    private LinkLabel linkLabel2;

    internal AboutDialog()
    {
        InitializeComponent();
        // Set the title of the form.
        string applicationTitle = GetAssemblyTitle();
        // This runs after InitializeComponent, which sets the caption to plain "About"; swapping
        // the order would lose the assembly title.
        Text = string.Format("About {0}", applicationTitle);

        // Initialize all of the text displayed on the About Box.
        label1.Text = GetProduct();
        label2.Text = string.Format("Version {0}", GetVersion());
        label3.Text = GetCopyright();
        label4.Text = GetCompany();

        // The handlers are attached only after InitializeComponent has created the link labels;
        // before that call the fields are null.
        linkLabel1.LinkClicked +=
            LinkLabel1LinkClicked;

        linkLabel2.LinkClicked +=
            LinkLabel2LinkClicked;
    }

    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so this null check keeps the call from
        // throwing; the panel and its child controls are disposed through base.Dispose.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutDialog));
        this.okButton = new Button();
        this.label1 = new Label();
        this.label2 = new Label();
        this.label3 = new Label();
        this.label4 = new Label();
        this.panel1 = new Panel();
        this.pictureBox1 = new PictureBox();
        this.linkLabel1 = new LinkLabel();
        this.linkLabel2 = new LinkLabel();
        this.panel1.SuspendLayout();
        ((ISupportInitialize)this.pictureBox1).BeginInit();
        this.SuspendLayout();
        //
        // okButton
        //
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.DialogResult = DialogResult.Cancel;
        this.okButton.Location = new Point(199, 145);
        this.okButton.Name = "okButton";
        this.okButton.Size = new Size(75, 21);
        this.okButton.TabIndex = 1;
        this.okButton.Text = "OK";
        //
        // label1
        //
        this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.label1.Location = new Point(88, 8);
        this.label1.Name = "label1";
        this.label1.Size = new Size(166, 16);
        this.label1.TabIndex = 0;
        this.label1.TextAlign = ContentAlignment.MiddleLeft;
        //
        // label2
        //
        this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.label2.Location = new Point(88, 28);
        this.label2.Name = "label2";
        this.label2.Size = new Size(166, 16);
        this.label2.TabIndex = 1;
        this.label2.TextAlign = ContentAlignment.MiddleLeft;
        //
        // label3
        //
        this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.label3.Location = new Point(88, 48);
        this.label3.Name = "label3";
        this.label3.Size = new Size(166, 16);
        this.label3.TabIndex = 2;
        this.label3.TextAlign = ContentAlignment.MiddleLeft;
        //
        // label4
        //
        this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.label4.Location = new Point(88, 68);
        this.label4.Name = "label4";
        this.label4.Size = new Size(166, 16);
        this.label4.TabIndex = 3;
        this.label4.TextAlign = ContentAlignment.MiddleLeft;
        //
        // panel1
        //
        this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.panel1.BackColor = Color.White;
        this.panel1.BorderStyle = BorderStyle.FixedSingle;
        this.panel1.Controls.Add(this.linkLabel1);
        this.panel1.Controls.Add(this.linkLabel2);
        this.panel1.Controls.Add(this.pictureBox1);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Controls.Add(this.label4);
        this.panel1.Controls.Add(this.label3);
        this.panel1.Controls.Add(this.label2);
        this.panel1.Location = new Point(8, 8);
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(264, 131);
        this.panel1.TabIndex = 0;
        //
        // pictureBox1
        //
        this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
        this.pictureBox1.Location = new Point(20, 20);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new Size(48, 48);
        this.pictureBox1.TabIndex = 71;
        this.pictureBox1.TabStop = false;
        //
        // linkLabel1
        //
        this.linkLabel1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
        this.linkLabel1.Location = new Point(88, 108);
        this.linkLabel1.Name = "linkLabel1";
        this.linkLabel1.Size = new Size(168, 16);
        this.linkLabel1.TabIndex = 5;
        this.linkLabel1.TabStop = true;
        this.linkLabel1.Text = "contact@mail.example";
        //
        // linkLabel2
        //
        this.linkLabel2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
        this.linkLabel2.Location = new Point(88, 88);
        this.linkLabel2.Name = "linkLabel2";
        this.linkLabel2.Size = new Size(168, 16);
        this.linkLabel2.TabIndex = 4;
        this.linkLabel2.TabStop = true;
        this.linkLabel2.Text = "http://www.site.example";
        //
        // AboutDialog
        //
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(280, 172);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.okButton);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AboutDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "About";
        this.panel1.ResumeLayout(false);
        ((ISupportInitialize)this.pictureBox1).EndInit();
        this.ResumeLayout(false);
    }

    internal string GetAssemblyTitle()
    {
        object[] attributes =
            System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(
                System.Reflection.AssemblyTitleAttribute), false);

        if (attributes.Length > 0)
        {
            System.Reflection.AssemblyTitleAttribute titleAttribute =
                (System.Reflection.AssemblyTitleAttribute) attributes[0];

            if (titleAttribute.Title != string.Empty)
            {
                return titleAttribute.Title;
            }
        }

        // This is reached when there is no title attribute or its Title is empty; a CodeBase
        // ending in /Game.exe gives "Game".
        return
            System.IO.Path.GetFileNameWithoutExtension(
                System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
    }

    internal string GetVersion()
    {
        string ver =
            System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        if (ver.EndsWith(".0"))
        {
            ver = ver.Substring(0, ver.Length - ".0".Length);
        }

        return ver;
    }

    internal string GetDescription()
    {
        object[] attributes =
            System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(
                System.Reflection.AssemblyDescriptionAttribute), false);

        if (attributes.Length == 0)
            return string.Empty;

        return ((System.Reflection.AssemblyDescriptionAttribute) attributes[0]).Description;
    }

    internal string GetProduct()
    {
        object[] attributes =
            System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(
                System.Reflection.AssemblyProductAttribute), false);

        if (attributes.Length == 0)
            return string.Empty;

        return ((System.Reflection.AssemblyProductAttribute) attributes[0]).Product;
    }

    internal string GetCopyright()
    {
        object[] attributes =
            System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(
                System.Reflection.AssemblyCopyrightAttribute), false);

        if (attributes.Length == 0)
            return string.Empty;

        return ((System.Reflection.AssemblyCopyrightAttribute) attributes[0]).Copyright;
    }

    internal string GetCompany()
    {
        object[] attributes =
            System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(
                System.Reflection.AssemblyCompanyAttribute), false);

        if (attributes.Length == 0)
            return string.Empty;

        return ((System.Reflection.AssemblyCompanyAttribute) attributes[0]).Company;
    }

    private void LinkLabel2LinkClicked(
        object sender,
        LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start(linkLabel2.Text);
        }
        catch
        {
        }
    }

    private void LinkLabel1LinkClicked(
        object sender,
        LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            // The mailto: prefix makes the shell open a mail program for the address shown; any
            // exception from Process.Start is caught and the dialog stays open.
            System.Diagnostics.Process.Start("mailto:" + linkLabel1.Text);
        }
        catch
        {
        }
    }
}
