using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.panel1 = new Panel();
        this.gameControl = new TetrisGameControl();
        this.panel2 = new Panel();
        this.label1 = new Label();
        this.button1 = new Button();
        this.button2 = new Button();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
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
        this.ClientSize = new Size(360, 421);
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "MainForm";
        this.Text = "Falling Blocks";
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
