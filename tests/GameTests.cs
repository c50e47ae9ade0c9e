/*
 * Tests for the falling-block game that drive a real MainForm or a bare TetrisGameControl. NewGame
 * or StopTimer halts the timer, so each piece moves only when a test calls Press, MovePiece or
 * RotatePiece. Place and FillRows write straight into the control's fields to set up a board. Each
 * test then checks position, rotation, score, level, board cells and the game-over event. Private
 * members are reached by reflection through Field and Press.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every WinForms test here shares one UI thread and static state, so the assembly attribute makes
/// the test collections run one after another.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Reads a private instance field by its exact name; a misspelt name gives a null FieldInfo and
    /// so a NullReferenceException.
    /// </summary>
    internal static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>Sends a key-down through the control's own key handling, as a key press does.</summary>
    internal static bool Press(TetrisGameControl game, Keys key)
    {
        // 256 is the Win32 key-down message; the key travels both as wParam and as the Keys
        // argument, so ProcessCmdKey sees what a real key press would give it.
        object[] args = { Message.Create(IntPtr.Zero, 256, (IntPtr)(int)key, IntPtr.Zero), key };
        return (bool)typeof(TetrisGameControl).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, args);
    }

    /// <summary>
    /// Stopping the timer right after the restart keeps ticks from dropping the spawned piece while
    /// a test sets up its board.
    /// </summary>
    internal static TetrisGameControl NewGame()
    {
        TetrisGameControl game = new TetrisGameControl();
        game.RestartGame();
        game.StopTimer();
        return game;
    }

    /// <summary>
    /// Replaces the falling piece with a given shape and rotation, putting its 4x4 grid's top-left
    /// corner at (x, y) in board columns and rows.
    /// </summary>
    private static void Place(TetrisGameControl game, int shape, int rotation, int x, int y)
    {
        new PieceBuilder().BuildPiece(shape, rotation, ref game.currentPiece);
        game.currentShape = shape;
        game.rotation = rotation;
        game.position = new Point(x, y);
    }

    /// <summary>
    /// Fills rows from..to inclusive across all 12 columns, leaving only gapColumn empty; a
    /// gapColumn of -1 matches no column and fills the rows completely.
    /// </summary>
    private static void FillRows(TetrisGameControl game, int from, int to, int gapColumn)
    {
        for (int row = from; row <= to; row++)
        {
            for (int column = 0; column < 12; column++)
            {
                game.board[column, row] = column == gapColumn ? 0 : 1;
            }
        }
    }

    [Fact]
    public void StartOpensTheWindowWithAGameRunning()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            Application.DoEvents();
            TetrisGameControl game = Field<TetrisGameControl>(form, "gameControl");
            Rectangle screen = Screen.FromControl(form).WorkingArea;
            // Checks that the window is centred across the working area's width, within one pixel.
            Assert.InRange(form.Left - (screen.Width - form.Width) / 2, -1, 1);
            Assert.True(game.IsPlaying());
            Assert.True(game.gameTimer.Enabled);
            Assert.NotNull(game.blockImage);
            // The preview holds one piece, so exactly four preview cells are visible.
            Assert.Equal(4, CountVisible(Field<PictureBox[,]>(game, "nextCells")));
        }
    }

    [Fact]
    public void PlayMovesRotatesDropsLocksAndClears()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            TetrisGameControl game = Field<TetrisGameControl>(form, "gameControl");
            game.StopTimer();
            // Net move: Left then Right twice shifts the piece one column, 4 to 5.
            Place(game, 0, 0, 4, 18);
            Press(game, Keys.Left);
            Press(game, Keys.Right);
            Press(game, Keys.Right);
            Assert.Equal(new Point(5, 18), game.position);
            Press(game, Keys.Space);
            Assert.Equal(1, game.rotation);
            Press(game, Keys.Space);
            Press(game, Keys.Down);
            Assert.Equal(new Point(5, 19), game.position);
            // Row 23 is full except columns 5 to 8, the gap that the piece fills when it locks.
            FillRows(game, 23, 23, -1);
            for (int column = 5; column < 9; column++)
            {
                game.board[column, 23] = 0;
            }
            Press(game, Keys.Down);
            Press(game, Keys.Down);
            Press(game, Keys.Down);
            // The third Down cannot move, so the piece locks, row 23 clears for 10 points, and a
            // new piece spawns at (4, -2).
            Assert.Equal(10m, game.score);
            Assert.Equal("10", game.scoreLabel.Text);
            Assert.Equal(new Point(4, -2), game.position);
            // The empty row above slid down into row 23, so its first cell is now 0.
            Assert.Equal(0, game.board[0, 23]);
        }
    }

    [Fact]
    public void GameOverShowsTheNoticeWhoseButtonsRestartOrClose()
    {
        // No using block: button2 closes the form, which disposes it.
        MainForm form = new MainForm();
        form.Show();
        TetrisGameControl game = Field<TetrisGameControl>(form, "gameControl");
        Panel notice = Field<Panel>(form, "panel2");
        StackToTheTop(game);
        Assert.True(notice.Visible);
        Field<Button>(form, "button1").PerformClick();
        Assert.False(notice.Visible);
        Assert.True(game.IsPlaying());
        // A restart empties the board that StackToTheTop had filled.
        Assert.Equal(0, game.board[5, 23]);
        StackToTheTop(game);
        Field<Button>(form, "button2").PerformClick();
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void EveryPieceKeepsTheExtentRules()
    {
        for (int shape = 0; shape < 7; shape++)
        {
            for (int rotation = 0; rotation < 4; rotation++)
            {
                // BuildPiece gets the array by ref and must swap in a new one, so the test keeps
                // the old reference to compare against.
                int[,] piece = new int[4, 4];
                int[,] before = piece;
                new PieceBuilder().BuildPiece(shape, rotation, ref piece);
                Assert.NotSame(before, piece);
                int blocks = 0, rows = 0, columns = 0, top = 4, bottom = -1, left = 4, right = -1;
                for (int i = 0; i < 4; i++)
                {
                    bool rowFilled = false, columnFilled = false;
                    for (int j = 0; j < 4; j++)
                    {
                        // The first index is the column and the second the row, as on the board; i
                        // walks rows for rowFilled and columns for columnFilled.
                        blocks += piece[j, i];
                        rowFilled |= piece[j, i] == 1;
                        columnFilled |= piece[i, j] == 1;
                    }
                    if (rowFilled)
                    {
                        rows++;
                        top = Math.Min(top, i);
                        bottom = i;
                    }
                    if (columnFilled)
                    {
                        columns++;
                        left = Math.Min(left, i);
                        right = i;
                    }
                }
                string where = "shape " + shape + " rotation " + rotation;
                Assert.True(blocks == 4, where);
                // Each piece has its lowest block in row 2 of its grid, unless it fills all four
                // rows, and then in row 3.
                Assert.True(bottom == 2 || (bottom == 3 && rows == 4), where);
                // Filled rows and filled columns form one unbroken span, with no empty row or
                // column between blocks.
                Assert.True(rows == bottom - top + 1 && columns == right - left + 1, where);
                Assert.True(shape != 1 || (rows == 2 && columns == 2), where);
            }
        }
    }

    [Fact]
    public void MovesStopAtWallsAndLockedCells()
    {
        TetrisGameControl game = NewGame();
        // Shape 1 fills grid columns 1 and 2 and rows 1 and 2, so x = -1 puts it against the left
        // wall and x = 9 against the right, at columns 10 and 11.
        Place(game, 1, 0, -1, 10);
        // MovePiece takes 2 for left, 4 for right and 8 for down, and returns false when the move
        // is refused.
        Assert.False(game.MovePiece(2));
        Place(game, 1, 0, 9, 10);
        Assert.False(game.MovePiece(4));
        // At y = 21 the square covers rows 22 and 23, so it cannot move down.
        Place(game, 1, 0, 4, 21);
        Assert.False(game.MovePiece(8));
        Place(game, 1, 0, 4, 10);
        // At (4, 10) the square covers columns 5 and 6 and rows 11 and 12; these three cells sit
        // just left of, right of and below it.
        game.board[4, 12] = 1;
        game.board[7, 11] = 1;
        game.board[5, 13] = 1;
        Assert.False(game.MovePiece(2));
        Assert.False(game.MovePiece(4));
        Assert.False(game.MovePiece(8));
        // Refused moves leave the position unchanged.
        Assert.Equal(new Point(4, 10), game.position);
        game.board[4, 12] = 0;
        Assert.True(game.MovePiece(2));
        Assert.Equal(new Point(3, 10), game.position);
    }

    [Fact]
    public void RotationIsRefusedAtTheEdgeAndOnLockedCells()
    {
        TetrisGameControl game = NewGame();
        // Rotation 1 is upright in grid column 1, so x = -1 puts it in board column 0; turning it
        // from there is refused and rotation stays 1.
        Place(game, 0, 1, -1, 10);
        Assert.False(game.RotatePiece());
        Assert.Equal(1, game.rotation);
        // At y = -1 the turned shape would reach above row 0, so rotation is refused.
        Place(game, 0, 0, 4, -1);
        Assert.False(game.RotatePiece());
        Place(game, 0, 1, 4, 10);
        game.board[4, 12] = 1;
        Assert.False(game.RotatePiece());
        game.board[4, 12] = 0;
        Assert.True(game.RotatePiece());
        Assert.Equal(2, game.rotation);
    }

    [Theory]
    [InlineData(1, 10, 1, 1)]
    [InlineData(2, 50, 1, 2)]
    [InlineData(3, 100, 2, 0)]
    [InlineData(4, 200, 2, 1)]
    public void FullRowsClearScoreAndRaiseTheLevel(int rows, int points, int level, int carried)
    {
        TetrisGameControl game = NewGame();
        // Example for rows = 2: rows 22 and 23 are full except column 0, and the cell at (1, 21)
        // sits above them; the upright piece at x = -1 fills column 0 down to row 23.
        FillRows(game, 24 - rows, 23, 0);
        game.board[1, 23 - rows] = 1;
        Place(game, 0, 1, -1, 20);
        // The piece already rests on the bottom, so one Down locks it and clears the full rows.
        Press(game, Keys.Down);
        Assert.Equal(points, game.score);
        // 10, 50, 100 or 200 points for 1 to 4 rows; three cleared lines raise the level to 2 and
        // the rest carry over, so 4 lines leave 1.
        Assert.Equal(level, game.level);
        Assert.Equal(carried, game.linesSinceLevelUp);
        // At level 2 the expected timer interval falls from 1200 to 1190.
        Assert.Equal(level == 2 ? 1190 : 1200, game.gameTimer.Interval);
        // Rows above the cleared ones move down by the number cleared, bringing the cell from (1,
        // 23 - rows) down to row 23.
        Assert.Equal(1, game.board[1, 23]);
        Assert.Equal(rows == 4 ? 0 : 1, game.board[0, 23]);
    }

    [Fact]
    public void ALockAtTheTopEndsTheGame()
    {
        TetrisGameControl game = NewGame();
        int raised = 0;
        game.AddGameOverHandler((sender, e) => raised++);
        StackToTheTop(game);
        Assert.Equal(1, raised);
        Assert.False(game.IsPlaying());
        // Return after game over neither restarts play nor starts the timer.
        Press(game, Keys.Return);
        Assert.False(game.IsPlaying() || game.gameTimer.Enabled);
        game = NewGame();
        game.AddGameOverHandler((sender, e) => raised++);
        FillRows(game, 1, 23, 0);
        Place(game, 0, 0, 4, -2);
        Press(game, Keys.Down);
        // raised counts events from both games; the second handler is on the new game only.
        Assert.Equal(2, raised);
        // The cells of the piece that fall inside the board are still written, even when this lock
        // ends the game.
        Assert.Equal(1, game.board[5, 0]);
        Assert.False(game.gameTimer.Enabled);
    }

    /// <summary>Drops a square onto a board stacked up to row 1, so that it locks above the top.</summary>
    internal static void StackToTheTop(TetrisGameControl game)
    {
        game.StopTimer();
        FillRows(game, 1, 23, 0);
        Place(game, 1, 0, 4, -2);
        Press(game, Keys.Down);
    }

    /// <summary>
    /// Counts the picture boxes showing a block.
    /// </summary>
    internal static int CountVisible(PictureBox[,] cells)
    {
        int visible = 0;
        foreach (PictureBox cell in cells)
        {
            visible += cell.Visible ? 1 : 0;
        }
        return visible;
    }
}
