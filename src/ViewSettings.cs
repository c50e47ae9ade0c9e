using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Applies the view settings of a game control: with the grid on, the board shows a grid of
/// 16-px cells as its background image; off, none.
/// </summary>
public sealed class ViewSettings
{
    public ViewSettings()
    {
    }

    public static void Apply(TetrisGameControl control)
    {
        Panel board = control.boardPanel;
        Image previous = board.BackgroundImage;
        Bitmap grid = null;
        if (control.GetShowGrid())
        {
            grid = new Bitmap(board.Width, board.Height);
            using (Graphics graphics = Graphics.FromImage(grid))
            {
                for (int x = 0; x < board.Width; x += 16)
                {
                    graphics.DrawLine(Pens.Gainsboro, x, 0, x, board.Height);
                }
                for (int y = 0; y < board.Height; y += 16)
                {
                    graphics.DrawLine(Pens.Gainsboro, 0, y, board.Width, y);
                }
            }
        }
        board.BackgroundImage = grid;
        if (previous != null)
        {
            previous.Dispose();
        }
    }
}
