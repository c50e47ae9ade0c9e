using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.menuStrip = new MenuStrip();
        this.toolStripMenuItem1 = new ToolStripMenuItem();
        this.toolStripMenuItem2 = new ToolStripMenuItem();
        this.toolStripMenuItem3 = new ToolStripMenuItem();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.toolStripMenuItem4 = new ToolStripMenuItem();
        this.toolStripMenuItem5 = new ToolStripMenuItem();
        this.toolStripMenuItem6 = new ToolStripMenuItem();
        this.toolStripMenuItem7 = new ToolStripMenuItem();
        this.toolStripMenuItem8 = new ToolStripMenuItem();
        this.toolStripMenuItem9 = new ToolStripMenuItem();
        this.panel1 = new Panel();
        this.gameControl = new TetrisGameControl();
        this.panel2 = new Panel();
        this.label1 = new Label();
        this.button1 = new Button();
        this.button2 = new Button();
        this.menuStrip.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
        //
        // menuStrip
        //
        this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem5,
            this.toolStripMenuItem8});
        this.menuStrip.Location = new Point(0, 0);
        this.menuStrip.Name = "menuStrip";
        this.menuStrip.Size = new Size(360, 24);
        this.menuStrip.TabIndex = 1;
        //
        // toolStripMenuItem1
        //
        this.toolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripSeparator1,
            this.toolStripMenuItem4});
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Text = "&Game";
        //
        // toolStripMenuItem2
        //
        this.toolStripMenuItem2.Name = "toolStripMenuItem2";
        this.toolStripMenuItem2.ShortcutKeys = Keys.F2;
        this.toolStripMenuItem2.Text = "&New Game";
        this.toolStripMenuItem2.Click += new System.EventHandler(this.NewGameClick);
        //
        // toolStripMenuItem3
        //
        this.toolStripMenuItem3.Name = "toolStripMenuItem3";
        this.toolStripMenuItem3.ShortcutKeys = Keys.F3;
        this.toolStripMenuItem3.Text = "&Pause";
        this.toolStripMenuItem3.Click += new System.EventHandler(this.PauseClick);
        //
        // toolStripSeparator1
        //
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        //
        // toolStripMenuItem4
        //
        this.toolStripMenuItem4.Name = "toolStripMenuItem4";
        this.toolStripMenuItem4.Text = "E&xit";
        this.toolStripMenuItem4.Click += new System.EventHandler(this.ExitClick);
        //
        // toolStripMenuItem5
        //
        this.toolStripMenuItem5.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem6,
            this.toolStripMenuItem7});
        this.toolStripMenuItem5.Name = "toolStripMenuItem5";
        this.toolStripMenuItem5.Text = "&Options";
        //
        // toolStripMenuItem6
        //
        this.toolStripMenuItem6.Name = "toolStripMenuItem6";
        this.toolStripMenuItem6.ShortcutKeys = Keys.F4;
        this.toolStripMenuItem6.Text = "&Block Image...";
        this.toolStripMenuItem6.Click += new System.EventHandler(this.BlockImageClick);
        //
        // toolStripMenuItem7
        //
        this.toolStripMenuItem7.Checked = true;
        this.toolStripMenuItem7.Name = "toolStripMenuItem7";
        this.toolStripMenuItem7.ShortcutKeys = Keys.F5;
        this.toolStripMenuItem7.Text = "G&rid";
        this.toolStripMenuItem7.Click += new System.EventHandler(this.GridClick);
        //
        // toolStripMenuItem8
        //
        this.toolStripMenuItem8.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem9});
        this.toolStripMenuItem8.Name = "toolStripMenuItem8";
        this.toolStripMenuItem8.Text = "&Help";
        //
        // toolStripMenuItem9
        //
        this.toolStripMenuItem9.Name = "toolStripMenuItem9";
        this.toolStripMenuItem9.ShortcutKeys = Keys.F1;
        this.toolStripMenuItem9.Text = "&About...";
        this.toolStripMenuItem9.Click += new System.EventHandler(this.AboutClick);
        //
        // panel1
        //
        this.panel1.Controls.Add(this.panel2);
        this.panel1.Controls.Add(this.gameControl);
        this.panel1.Dock = DockStyle.Fill;
        this.panel1.Location = new Point(0, 24);
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(360, 421);
        this.panel1.TabIndex = 0;
        //
        // gameControl
        //
        this.gameControl.Location = new Point(0, 0);
        this.gameControl.Name = "gameControl";
        this.gameControl.Size = new Size(360, 421);
        this.gameControl.TabIndex = 0;
        //
        // panel2
        //
        this.panel2.BackColor = Color.SlateGray;
        this.panel2.BorderStyle = BorderStyle.FixedSingle;
        this.panel2.Controls.Add(this.label1);
        this.panel2.Controls.Add(this.button1);
        this.panel2.Controls.Add(this.button2);
        this.panel2.Location = new Point(25, 150);
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(180, 100);
        this.panel2.TabIndex = 1;
        this.panel2.Visible = false;
        //
        // label1
        //
        this.label1.Font = new Font(SystemFonts.DefaultFont.FontFamily, 14F, FontStyle.Bold);
        this.label1.ForeColor = Color.White;
        this.label1.Location = new Point(8, 8);
        this.label1.Name = "label1";
        this.label1.Size = new Size(162, 40);
        this.label1.TabIndex = 0;
        this.label1.Text = "Game Over";
        this.label1.TextAlign = ContentAlignment.MiddleCenter;
        //
        // button1
        //
        this.button1.Location = new Point(8, 60);
        this.button1.Name = "button1";
        this.button1.Size = new Size(78, 28);
        this.button1.TabIndex = 1;
        this.button1.Text = "New Game";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new System.EventHandler(this.NewGameClick);
        //
        // button2
        //
        this.button2.Location = new Point(92, 60);
        this.button2.Name = "button2";
        this.button2.Size = new Size(78, 28);
        this.button2.TabIndex = 2;
        this.button2.Text = "Close";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new System.EventHandler(this.ExitClick);
        //
        // MainForm
        //
        this.AutoScaleMode = AutoScaleMode.None;
        this.ClientSize = new Size(360, 445);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.menuStrip);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MainMenuStrip = this.menuStrip;
        this.MaximizeBox = false;
        this.Name = "MainForm";
        this.Text = "Falling Blocks";
        this.menuStrip.ResumeLayout(false);
        this.menuStrip.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
