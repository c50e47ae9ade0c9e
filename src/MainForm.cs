/*
 * Hosts the game control and its menus, and keeps the menu check marks in step with the control's
 * paused and grid states by reading them back after each change. Load picks the first block image
 * and starts a game. The game-over handler registered in the constructor reveals the overlay
 * panel. Each menu handler ends by returning focus to the game control so key presses keep
 * reaching the board.
 */
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
///     Main window of the game, hosting the game board and its menus.
/// </summary>
public sealed partial class MainForm : BaseForm
{
    private IContainer components;
    private MenuStrip menuStrip;
    private Panel panel1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem toolStripMenuItem5;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripMenuItem toolStripMenuItem7;
    private TetrisGameControl gameControl;
    private ToolStripMenuItem toolStripMenuItem8;
    private Panel panel2;
    private Label label1;
    private Button button1;
    private Button button2;
    private Panel panel3;
    private ToolStripMenuItem toolStripMenuItem9;
    private ToolStripMenuItem toolStripMenuItem10;
    private bool stateFlag1;
    private bool stateFlag2;
    /// <summary>
    /// Index of the current block image, handed to the selection dialog so it opens on the present
    /// choice.
    /// </summary>
    private int blockImageIndex;

    public MainForm()
    {
        InitializeComponent();
        StartPosition = FormStartPosition.CenterScreen;
        Load +=
            MainFormLoad;

        gameControl.AddGameOverHandler(
            new GameOverHandler(OnGameOver));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Return resumes a paused game; while paused the board lets only Return and F1-F5 through.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.Return && gameControl.GetPaused())
        {
            // Going through PauseClick keeps the Pause check mark in step; returning true stops
            // Return from reaching the focused control.
            PauseClick(this, System.EventArgs.Empty);
            return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void MainFormLoad(object sender, System.EventArgs e)
    {
        // The block image is set before the first game starts so the control has an image to draw
        // with.
        SetBlockImage(0);
        NewGameClick(sender, e);
    }

    /// <summary>
    /// Shows the game-over notice, whose buttons start a new game or close the window.
    /// </summary>
    private void OnGameOver(object sender, System.EventArgs e)
    {
        panel2.Visible = true;
        panel2.BringToFront();
        button1.Focus();
    }

    private void SetBlockImage(int index)
    {
        blockImageIndex = index;
        // Clone gives the control its own copy of the image returned for this index.
        gameControl.blockImage = (System.Drawing.Image)new ImageComponent().GetImage(index).Clone();
    }

    private void NewGameClick(object sender, System.EventArgs e)
    {
        panel2.Visible = false;
        gameControl.RestartGame();
        // The check mark is read back from the control instead of assumed, so it shows whatever
        // paused state RestartGame leaves.
        toolStripMenuItem3.Checked = gameControl.GetPaused();
        gameControl.Focus();
    }

    private void PauseClick(object sender, System.EventArgs e)
    {
        gameControl.SetPaused(!gameControl.GetPaused());
        toolStripMenuItem3.Checked = gameControl.GetPaused();
        gameControl.Focus();
    }

    /// <summary>
    /// OK draws the locked cells in the chosen image; Cancel keeps the previous one.
    /// </summary>
    private void BlockImageClick(object sender, System.EventArgs e)
    {
        using (ImageSelectionDialog dialog = new ImageSelectionDialog())
        {
            dialog.SetSelectedIndex(blockImageIndex);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                SetBlockImage(dialog.GetSelectedIndex());
                // Cells that have already landed are redrawn so the new image shows at once, not
                // only on later pieces.
                gameControl.RenderLockedCells();
            }
        }

        gameControl.Focus();
    }

    private void GridClick(object sender, System.EventArgs e)
    {
        gameControl.SetShowGrid(!gameControl.GetShowGrid());
        toolStripMenuItem7.Checked = gameControl.GetShowGrid();
        gameControl.Focus();
    }

    private void AboutClick(object sender, System.EventArgs e)
    {
        // A form shown with ShowDialog is hidden, not disposed, when it closes, so the using block
        // releases it.
        using (AboutDialog dialog = new AboutDialog())
        {
            dialog.ShowDialog(this);
        }

        gameControl.Focus();
    }

    private void ExitClick(object sender, System.EventArgs e)
    {
        Close();
    }
}
