/*
 * Tests for the main window's menu and dialogs, clicking menu items by their field names and
 * checking the game control they change. Dialogs open with a modal call that blocks the click, so
 * WhenShown must register its answer before the click; the answer then runs from the dialog's own
 * message loop and closes it. Block images are told apart by their centre pixel colour.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Stops the timer so no tick moves the piece while a test checks position or rotation.
    /// </summary>
    private static MainForm ShowMainForm(out TetrisGameControl game)
    {
        MainForm form = new MainForm();
        form.Show();
        game = GameTests.Field<TetrisGameControl>(form, "gameControl");
        game.StopTimer();
        return form;
    }

    /// <summary>Answers the first dialog of type T that shows, from inside its modal loop.</summary>
    private static void WhenShown<T>(Action<T> answer) where T : Form
    {
        // The handler must remove itself before answering, or the next Idle inside the modal loop
        // would run the answer again.
        EventHandler idle = null;
        idle = (sender, e) =>
        {
            // Application.OpenForms holds every open form, so the visible check waits until the
            // dialog is actually shown.
            foreach (Form open in Application.OpenForms)
            {
                if (open is T && open.Visible)
                {
                    Application.Idle -= idle;
                    answer((T)open);
                    return;
                }
            }
        };
        Application.Idle += idle;
    }

    /// <summary>
    /// PerformClick runs the item's handler at once, so a dialog it opens is shown and closed
    /// before Click returns.
    /// </summary>
    private static void Click(MainForm form, string item)
    {
        GameTests.Field<ToolStripMenuItem>(form, item).PerformClick();
    }

    /// <summary>
    /// Looks the method up by name alone, so only methods the tests call by name should be passed
    /// here.
    /// </summary>
    private static void Call(object owner, string method, params object[] args)
    {
        owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
    }

    private static Color Pixel(Image image)
    {
        // Images are 16 by 16, so (8, 8) is the centre pixel, and tests use its colour to tell
        // block images apart.
        return ((Bitmap)image).GetPixel(8, 8);
    }

    private static Color BlockColor(int index)
    {
        return Pixel(new ImageComponent().GetImage(index));
    }

    [Fact]
    public void NewGameRestartsAndHidesTheNotice()
    {
        TetrisGameControl game;
        using (MainForm form = ShowMainForm(out game))
        {
            GameTests.StackToTheTop(game);
            PictureBox boardCell = GameTests.Field<PictureBox[,]>(game, "boardCells")[0, 0];
            PictureBox nextCell = GameTests.Field<PictureBox[,]>(game, "nextCells")[0, 0];
            Click(form, "toolStripMenuItem2");
            // A new game disposes the old board and preview cells and builds new ones.
            Assert.True(boardCell.IsDisposed && nextCell.IsDisposed);
            Assert.False(GameTests.Field<Panel>(form, "panel2").Visible);
            Assert.True(game.IsPlaying());
            Assert.Equal(0, game.board[5, 23]);
        }
    }

    [Fact]
    public void PauseIgnoresThePlayKeysAndReturnResumes()
    {
        TetrisGameControl game;
        using (MainForm form = ShowMainForm(out game))
        {
            ToolStripMenuItem pause = GameTests.Field<ToolStripMenuItem>(form, "toolStripMenuItem3");
            Click(form, "toolStripMenuItem3");
            Assert.True(pause.Checked);
            Assert.False(game.gameTimer.Enabled);
            Point before = game.position;
            int rotation = game.rotation;
            // While paused, each play key is left unhandled, so Press returns false and neither
            // position nor rotation changes.
            foreach (Keys key in new[] { Keys.Left, Keys.Right, Keys.Down, Keys.Space })
            {
                Assert.False(GameTests.Press(game, key));
            }
            Assert.Equal(before, game.position);
            Assert.Equal(rotation, game.rotation);
            // Return resumes play: the timer runs again and the Pause item is unchecked.
            GameTests.Press(game, Keys.Return);
            Assert.False(pause.Checked);
            Assert.False(game.GetPaused());
            Assert.True(game.gameTimer.Enabled);
        }
    }

    [Fact]
    public void BlockImageDialogRedrawsTheLockedCellsInTheChosenImage()
    {
        TetrisGameControl game;
        using (MainForm form = ShowMainForm(out game))
        {
            game.board[0, 23] = 1;
            // Draws the locked cell so that it holds the current block image before the dialog
            // changes it.
            game.RenderLockedCells();
            bool currentHighlighted = false;
            WhenShown<ImageSelectionDialog>(dialog =>
            {
                // The current image, index 0, opens highlighted in red.
                currentHighlighted = GameTests.Field<Panel[]>(dialog, "panels")[0].BackColor == Color.Red;
                Call(dialog, "OnKeyDown", new KeyEventArgs(Keys.Right));
                // Two Right presses move the choice from index 0 to 2 before button2 confirms it.
                Call(dialog, "OnKeyDown", new KeyEventArgs(Keys.Right));
                GameTests.Field<Button>(dialog, "button2").PerformClick();
            });
            Click(form, "toolStripMenuItem6");
            Assert.True(currentHighlighted);
            Assert.Equal(BlockColor(2), Pixel(game.blockImage));
            // Locked cells are redrawn with the same Image instance the control now holds.
            Assert.Same(game.blockImage, GameTests.Field<PictureBox[,]>(game, "boardCells")[0, 23].Image);
        }
    }

    [Fact]
    public void CancelKeepsThePreviousBlockImage()
    {
        TetrisGameControl game;
        using (MainForm form = ShowMainForm(out game))
        {
            Image previous = game.blockImage;
            WhenShown<ImageSelectionDialog>(dialog =>
            {
                Call(dialog, "OnKeyDown", new KeyEventArgs(Keys.Left));
                // button1 cancels, so the Left press does not change the image.
                GameTests.Field<Button>(dialog, "button1").PerformClick();
            });
            Click(form, "toolStripMenuItem6");
            Assert.Same(previous, game.blockImage);
        }
    }

    [Fact]
    public void ImageDialogShowsImageIAtIndexIAndItsArrowsWrapAtBothEnds()
    {
        using (ImageSelectionDialog dialog = new ImageSelectionDialog())
        {
            // Setting the index before Show makes the highlight start on image 0.
            dialog.SetSelectedIndex(0);
            dialog.Show();
            Panel[] panels = GameTests.Field<Panel[]>(dialog, "panels");
            Panel[] backgrounds = GameTests.Field<Panel[]>(dialog, "backgrounds");
            for (int index = 0; index < 7; index++)
            {
                Assert.Equal(BlockColor(index), Pixel(backgrounds[index].BackgroundImage));
            }
            // Left from 0 wraps to 6 and Right from 6 wraps back to 0; the chosen panel is red and
            // the others white.
            Call(dialog, "OnKeyDown", new KeyEventArgs(Keys.Left));
            Assert.Equal(Color.Red, panels[6].BackColor);
            Assert.Equal(Color.White, panels[0].BackColor);
            Call(dialog, "OnKeyDown", new KeyEventArgs(Keys.Right));
            Assert.Equal(Color.Red, panels[0].BackColor);
            Assert.Equal(Color.White, panels[6].BackColor);
        }
    }

    [Fact]
    public void GridHidesAndShowsTheGrid()
    {
        TetrisGameControl game;
        using (MainForm form = ShowMainForm(out game))
        {
            ToolStripMenuItem grid = GameTests.Field<ToolStripMenuItem>(form, "toolStripMenuItem7");
            Click(form, "toolStripMenuItem7");
            // Turning the grid off removes the panel's background image; turning it on draws a new
            // one the size of the panel.
            Assert.Null(game.boardPanel.BackgroundImage);
            Assert.False(grid.Checked);
            Click(form, "toolStripMenuItem7");
            Assert.Equal(game.boardPanel.Size, game.boardPanel.BackgroundImage.Size);
            Assert.True(grid.Checked);
        }
    }

    [Fact]
    public void AboutShowsTheAssemblyValuesAndSwallowsALinkFailure()
    {
        TetrisGameControl game;
        using (MainForm form = ShowMainForm(out game))
        {
            string[] shown = null;
            WhenShown<AboutDialog>(dialog =>
            {
                // Calls the link handler with null arguments; an exception from it would reach
                // Invoke and fail the test.
                Call(dialog, "LinkLabel1LinkClicked", null, null);
                shown = new[] { dialog.Text, GameTests.Field<Label>(dialog, "label1").Text, GameTests.Field<Label>(dialog, "label2").Text };
                dialog.Close();
            });
            Click(form, "toolStripMenuItem9");
            Assert.Equal(new[] { "About Falling Blocks", "Falling Blocks", "Version 1.0.0" }, shown);
        }
    }

    [Fact]
    public void ExitClosesTheWindow()
    {
        TetrisGameControl game;
        MainForm form = ShowMainForm(out game);
        // Exit closes the form, which disposes it.
        Click(form, "toolStripMenuItem4");
        Assert.True(form.IsDisposed);
    }
}
