/*
 * Lets the user pick one of seven image tiles and reports the choice as an index from 0 to 6,
 * counted left to right. Each tile is an outer panel around an inner panel that holds the image;
 * the outer panel's 1-px padding shows as a red frame when the tile is highlighted. The caller
 * sets the index before ShowDialog and reads it after an OK result. Clicks and the Left and Right
 * arrow keys only move the highlight in currentIndex, while the OK button or a double-click copies
 * it into selectedIndex and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
///     Class <see cref="ImageSelectionDialog"/> lets the user pick one of seven images.
/// </summary>
public sealed class ImageSelectionDialog : BaseForm
{
    private IContainer components;
    private Panel panel1;
    private Panel panel3;
    private Button button2;
    private Panel panel4;
    private Panel panel5;
    private Panel panel6;
    private Panel panel7;
    private Panel panel8;
    private Panel panel9;
    private Panel panel10;
    private Button button1;
    private Panel panel11;
    private Panel panel12;
    private Panel panel13;
    private Panel panel14;
    private Panel panel15;
    private Panel panel16;
    private Panel panel17;
    /// <summary>
    /// This is the committed choice; it must be 0 to 6 when Load runs, since it indexes panels
    /// there.
    /// </summary>
    private int selectedIndex;
    /// <summary>
    /// Outer frames are ordered by X position, from panel5 at x = 8 up to panel6 at x = 200;
    /// backgrounds holds each frame's inner image panel at the same index.
    /// </summary>
    private Panel[] panels;
    private Panel[] backgrounds;
    /// <summary>
    /// This is the highlighted tile, not yet committed; Cancel leaves selectedIndex unchanged.
    /// </summary>
    private int currentIndex;

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageSelectionDialog"/> class.
    /// </summary>
    public ImageSelectionDialog()
    {
        InitializeComponent();
        // The arrays are built on Load, not here, so a SetSelectedIndex call made between
        // construction and ShowDialog decides the first highlight.
        Load +=
            ImageSelectionDialogLoad;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ImageSelectionDialog));
        this.panel1 = new Panel();
        this.panel6 = new Panel();
        this.panel12 = new Panel();
        this.panel7 = new Panel();
        this.panel13 = new Panel();
        this.panel8 = new Panel();
        this.panel14 = new Panel();
        this.panel9 = new Panel();
        this.panel15 = new Panel();
        this.panel10 = new Panel();
        this.panel16 = new Panel();
        this.panel4 = new Panel();
        this.panel17 = new Panel();
        this.panel5 = new Panel();
        this.panel11 = new Panel();
        this.panel3 = new Panel();
        this.button1 = new Button();
        this.button2 = new Button();
        this.panel1.SuspendLayout();
        this.panel6.SuspendLayout();
        this.panel7.SuspendLayout();
        this.panel8.SuspendLayout();
        this.panel9.SuspendLayout();
        this.panel10.SuspendLayout();
        this.panel4.SuspendLayout();
        this.panel5.SuspendLayout();
        this.panel3.SuspendLayout();
        this.SuspendLayout();
        //
        // panel1
        //
        this.panel1.BackColor = Color.White;
        this.panel1.Controls.Add(this.panel6);
        this.panel1.Controls.Add(this.panel7);
        this.panel1.Controls.Add(this.panel8);
        this.panel1.Controls.Add(this.panel9);
        this.panel1.Controls.Add(this.panel10);
        this.panel1.Controls.Add(this.panel4);
        this.panel1.Controls.Add(this.panel5);
        this.panel1.Dock = DockStyle.Fill;
        this.panel1.Location = new Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new Size(238, 46);
        this.panel1.TabIndex = 0;
        //
        // panel6
        //
        this.panel6.BackColor = Color.White;
        this.panel6.Controls.Add(this.panel12);
        this.panel6.Location = new Point(200, 8);
        this.panel6.Name = "panel6";
        this.panel6.Padding = new Padding(1);
        this.panel6.Size = new Size(30, 30);
        this.panel6.TabIndex = 6;
        this.panel6.Click += new EventHandler(this.PanelClick);
        this.panel6.MouseDoubleClick += new MouseEventHandler(this.PanelMouseDoubleClick);
        //
        // panel12
        //
        this.panel12.BackgroundImage = (Image)resources.GetObject("panel12.BackgroundImage");
        this.panel12.BackgroundImageLayout = ImageLayout.Center;
        this.panel12.Dock = DockStyle.Fill;
        this.panel12.Location = new Point(1, 1);
        this.panel12.Name = "panel12";
        this.panel12.Size = new Size(28, 28);
        this.panel12.TabIndex = 1;
        this.panel12.Click += new EventHandler(this.BackgroundClick);
        this.panel12.MouseDoubleClick += new MouseEventHandler(this.BackgroundMouseDoubleClick);
        //
        // panel7
        //
        this.panel7.BackColor = Color.White;
        this.panel7.Controls.Add(this.panel13);
        this.panel7.Location = new Point(168, 8);
        this.panel7.Name = "panel7";
        this.panel7.Padding = new Padding(1);
        this.panel7.Size = new Size(30, 30);
        this.panel7.TabIndex = 5;
        this.panel7.Click += new EventHandler(this.PanelClick);
        this.panel7.MouseDoubleClick += new MouseEventHandler(this.PanelMouseDoubleClick);
        //
        // panel13
        //
        this.panel13.BackgroundImage = (Image)resources.GetObject("panel13.BackgroundImage");
        this.panel13.BackgroundImageLayout = ImageLayout.Center;
        this.panel13.Dock = DockStyle.Fill;
        this.panel13.Location = new Point(1, 1);
        this.panel13.Name = "panel13";
        this.panel13.Size = new Size(28, 28);
        this.panel13.TabIndex = 1;
        this.panel13.Click += new EventHandler(this.BackgroundClick);
        this.panel13.MouseDoubleClick += new MouseEventHandler(this.BackgroundMouseDoubleClick);
        //
        // panel8
        //
        this.panel8.BackColor = Color.White;
        this.panel8.Controls.Add(this.panel14);
        this.panel8.Location = new Point(136, 8);
        this.panel8.Name = "panel8";
        this.panel8.Padding = new Padding(1);
        this.panel8.Size = new Size(30, 30);
        this.panel8.TabIndex = 4;
        this.panel8.Click += new EventHandler(this.PanelClick);
        this.panel8.MouseDoubleClick += new MouseEventHandler(this.PanelMouseDoubleClick);
        //
        // panel14
        //
        this.panel14.BackgroundImage = (Image)resources.GetObject("panel14.BackgroundImage");
        this.panel14.BackgroundImageLayout = ImageLayout.Center;
        this.panel14.Dock = DockStyle.Fill;
        this.panel14.Location = new Point(1, 1);
        this.panel14.Name = "panel14";
        this.panel14.Size = new Size(28, 28);
        this.panel14.TabIndex = 1;
        this.panel14.Click += new EventHandler(this.BackgroundClick);
        this.panel14.MouseDoubleClick += new MouseEventHandler(this.BackgroundMouseDoubleClick);
        //
        // panel9
        //
        this.panel9.BackColor = Color.White;
        this.panel9.Controls.Add(this.panel15);
        this.panel9.Location = new Point(104, 8);
        this.panel9.Name = "panel9";
        this.panel9.Padding = new Padding(1);
        this.panel9.Size = new Size(30, 30);
        this.panel9.TabIndex = 3;
        this.panel9.Click += new EventHandler(this.PanelClick);
        this.panel9.MouseDoubleClick += new MouseEventHandler(this.PanelMouseDoubleClick);
        //
        // panel15
        //
        this.panel15.BackgroundImage = (Image)resources.GetObject("panel15.BackgroundImage");
        this.panel15.BackgroundImageLayout = ImageLayout.Center;
        this.panel15.Dock = DockStyle.Fill;
        this.panel15.Location = new Point(1, 1);
        this.panel15.Name = "panel15";
        this.panel15.Size = new Size(28, 28);
        this.panel15.TabIndex = 1;
        this.panel15.Click += new EventHandler(this.BackgroundClick);
        this.panel15.MouseDoubleClick += new MouseEventHandler(this.BackgroundMouseDoubleClick);
        //
        // panel10
        //
        this.panel10.BackColor = Color.White;
        this.panel10.Controls.Add(this.panel16);
        this.panel10.Location = new Point(72, 8);
        this.panel10.Name = "panel10";
        this.panel10.Padding = new Padding(1);
        this.panel10.Size = new Size(30, 30);
        this.panel10.TabIndex = 2;
        this.panel10.Click += new EventHandler(this.PanelClick);
        this.panel10.MouseDoubleClick += new MouseEventHandler(this.PanelMouseDoubleClick);
        //
        // panel16
        //
        this.panel16.BackgroundImage = (Image)resources.GetObject("panel16.BackgroundImage");
        this.panel16.BackgroundImageLayout = ImageLayout.Center;
        this.panel16.Dock = DockStyle.Fill;
        this.panel16.Location = new Point(1, 1);
        this.panel16.Name = "panel16";
        this.panel16.Size = new Size(28, 28);
        this.panel16.TabIndex = 1;
        this.panel16.Click += new EventHandler(this.BackgroundClick);
        this.panel16.MouseDoubleClick += new MouseEventHandler(this.BackgroundMouseDoubleClick);
        //
        // panel4
        //
        this.panel4.BackColor = Color.White;
        this.panel4.Controls.Add(this.panel17);
        this.panel4.Location = new Point(40, 8);
        this.panel4.Name = "panel4";
        this.panel4.Padding = new Padding(1);
        this.panel4.Size = new Size(30, 30);
        this.panel4.TabIndex = 1;
        this.panel4.Click += new EventHandler(this.PanelClick);
        this.panel4.MouseDoubleClick += new MouseEventHandler(this.PanelMouseDoubleClick);
        //
        // panel17
        //
        this.panel17.BackgroundImage = (Image)resources.GetObject("panel17.BackgroundImage");
        this.panel17.BackgroundImageLayout = ImageLayout.Center;
        this.panel17.Dock = DockStyle.Fill;
        this.panel17.Location = new Point(1, 1);
        this.panel17.Name = "panel17";
        this.panel17.Size = new Size(28, 28);
        this.panel17.TabIndex = 1;
        this.panel17.Click += new EventHandler(this.BackgroundClick);
        this.panel17.MouseDoubleClick += new MouseEventHandler(this.BackgroundMouseDoubleClick);
        //
        // panel5
        //
        this.panel5.BackColor = Color.White;
        this.panel5.Controls.Add(this.panel11);
        this.panel5.Location = new Point(8, 8);
        this.panel5.Name = "panel5";
        this.panel5.Padding = new Padding(1);
        this.panel5.Size = new Size(30, 30);
        this.panel5.TabIndex = 0;
        this.panel5.Click += new EventHandler(this.PanelClick);
        this.panel5.MouseDoubleClick += new MouseEventHandler(this.PanelMouseDoubleClick);
        //
        // panel11
        //
        this.panel11.BackgroundImage = (Image)resources.GetObject("panel11.BackgroundImage");
        this.panel11.BackgroundImageLayout = ImageLayout.Center;
        this.panel11.Dock = DockStyle.Fill;
        this.panel11.Location = new Point(1, 1);
        this.panel11.Name = "panel11";
        this.panel11.Size = new Size(28, 28);
        this.panel11.TabIndex = 0;
        this.panel11.Click += new EventHandler(this.BackgroundClick);
        this.panel11.MouseDoubleClick += new MouseEventHandler(this.BackgroundMouseDoubleClick);
        //
        // panel3
        //
        this.panel3.Controls.Add(this.button1);
        this.panel3.Controls.Add(this.button2);
        this.panel3.Dock = DockStyle.Bottom;
        this.panel3.Location = new Point(0, 46);
        this.panel3.Name = "panel3";
        this.panel3.Size = new Size(238, 44);
        this.panel3.TabIndex = 1;
        //
        // button1
        //
        this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.button1.DialogResult = DialogResult.Cancel;
        this.button1.Location = new Point(150, 8);
        this.button1.Name = "button1";
        this.button1.Size = new Size(80, 28);
        this.button1.TabIndex = 1;
        this.button1.TabStop = false;
        this.button1.Text = "Cancel";
        this.button1.UseVisualStyleBackColor = true;
        //
        // button2
        //
        this.button2.Location = new Point(8, 8);
        this.button2.Name = "button2";
        this.button2.Size = new Size(80, 28);
        this.button2.TabIndex = 0;
        this.button2.TabStop = false;
        this.button2.Text = "OK";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new EventHandler(this.OkButtonClick);
        //
        // ImageSelectionDialog
        //
        this.AcceptButton = this.button2;
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.button1;
        this.ClientSize = new Size(238, 90);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.panel3);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.KeyPreview = true;
        this.Name = "ImageSelectionDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Select Image";
        this.KeyDown += new KeyEventHandler(this.ImageSelectionDialogKeyDown);
        this.panel1.ResumeLayout(false);
        this.panel6.ResumeLayout(false);
        this.panel7.ResumeLayout(false);
        this.panel8.ResumeLayout(false);
        this.panel9.ResumeLayout(false);
        this.panel10.ResumeLayout(false);
        this.panel4.ResumeLayout(false);
        this.panel5.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    ///     Gets the <see cref="selectedIndex" /> field.
    /// </summary>
    internal int GetSelectedIndex() => selectedIndex;

    /// <summary>
    ///     Sets the <see cref="selectedIndex" /> field.
    /// </summary>
    /// <param name="index"> The index of the image.</param>
    internal void SetSelectedIndex(int index) {
        selectedIndex = index;
    }

    private void ImageSelectionDialogLoad(object sender, EventArgs e) {
        panels = new Panel[] {
                                    panel5, panel4, panel10, panel9, panel8, panel7, panel6
                                };
        backgrounds = new Panel[] {
                                          panel11, panel17, panel16, panel15, panel14, panel13, panel12
                                      };
        panels[selectedIndex].BackColor = Color.Red;
        currentIndex = selectedIndex;
    }

    private void PanelClick(object sender, EventArgs e) {
        for (int index = 0; index < panels.Length; index++) {
            Panel panel = panels[index];
            // The sender is found by reference, and every other frame is reset to white so only
            // one red frame shows.
            if (object.ReferenceEquals(panel, sender)) {
                panel.BackColor = Color.Red;
                currentIndex = index;
            } else {
                panel.BackColor = Color.White;
            }
        }
    }

    private void BackgroundClick(object sender, EventArgs e) {
        Panel panel = (Panel) sender;
        for (int index = 0; index < backgrounds.Length; index++) {
            if (object.ReferenceEquals(panel, backgrounds[index])) {
                // An image click is forwarded as a click on its frame at the same index, which
                // reuses the highlight logic.
                PanelClick(panels[index], e);
                return;
            }
        }
    }

    private void ImageSelectionDialogKeyDown(object sender, KeyEventArgs e) {
        bool moveRight = false;
        bool moveLeft = false;
        switch (e.KeyCode) {
            case Keys.Right:
                moveRight = true;
                break;
            case Keys.Left:
                moveLeft = true;
                break;
        }
        if (!moveRight && !moveLeft) {
            return;
        }
        if (moveRight) {
            // Movement wraps around: Right from index 6 goes to 0, and Left from 0 goes to 6.
            if (panels.Length - 1 == currentIndex) {
                currentIndex = 0;
            } else {
                currentIndex++;
            }
        }
        if (moveLeft) {
            if (currentIndex == 0) {
                currentIndex = panels.Length - 1;
            } else {
                currentIndex--;
            }
        }
        Panel selected = panels[currentIndex];
        for (int index = 0; index < panels.Length; index++) {
            Panel panel = panels[index];
            if (object.ReferenceEquals(panel, selected)) {
                panel.BackColor = Color.Red;
            } else {
                panel.BackColor = Color.White;
            }
        }
    }

    private void PanelMouseDoubleClick(object sender, MouseEventArgs e) {
        Panel panel = (Panel) sender;
        for (int index = 0; index < panels.Length; index++) {
            if (object.ReferenceEquals(panel, panels[index])) {
                currentIndex = index;
                // A double-click commits the clicked tile at once; the single click before it has
                // already moved the highlight.
                OkButtonClick(sender, e);
                return;
            }
        }
    }

    private void BackgroundMouseDoubleClick(object sender, MouseEventArgs e) {
        Panel panel = (Panel) sender;
        for (int index = 0; index < backgrounds.Length; index++) {
            if (object.ReferenceEquals(panel, backgrounds[index])) {
                currentIndex = index;
                OkButtonClick(sender, e);
                return;
            }
        }
    }

    private void OkButtonClick(object sender, EventArgs e) {
        selectedIndex = currentIndex;
        DialogResult = DialogResult.OK;
        Close();
    }
}
