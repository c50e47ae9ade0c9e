/// <summary>
/// Builds the pieces: each of the seven shapes in its four rotations.
/// </summary>
internal sealed class PieceBuilder
{
    /// <summary>
    /// Four entries a shape, one a rotation, each four rows of four columns from the top; X is a
    /// block. The lowest filled row is row 2, or row 3 for a piece that fills it, and no empty row
    /// or column lies between blocks, as the extent methods of the game control expect. Shape 1
    /// is the square.
    /// </summary>
    private static readonly string[] Shapes =
    {
        ".... .... XXXX ....", ".X.. .X.. .X.. .X..", ".... .... XXXX ....", ".X.. .X.. .X.. .X..",
        ".... .XX. .XX. ....", ".... .XX. .XX. ....", ".... .XX. .XX. ....", ".... .XX. .XX. ....",
        ".... ..X. .XXX ....", "..X. ..XX ..X. ....", ".... .XXX ..X. ....", "..X. .XX. ..X. ....",
        ".... ..XX .XX. ....", ".X.. .XX. ..X. ....", ".... ..XX .XX. ....", ".X.. .XX. ..X. ....",
        ".... .XX. ..XX ....", "...X ..XX ..X. ....", ".... .XX. ..XX ....", "...X ..XX ..X. ....",
        ".... .X.. .XXX ....", "..XX ..X. ..X. ....", ".... .XXX ...X ....", "..X. ..X. .XX. ....",
        ".... ...X .XXX ....", "..X. ..X. ..XX ....", ".... .XXX .X.. ....", ".XX. ..X. ..X. ....",
    };

    public PieceBuilder()
    {
    }

    /// <summary>
    /// Assigns a new array to piece, indexed [column, row] with 1 for a block, so that an array
    /// handed on before stays as it is.
    /// </summary>
    internal void BuildPiece(int shape, int rotation, ref int[,] piece)
    {
        string rows = Shapes[shape * 4 + rotation];
        piece = new int[4, 4];
        for (int row = 0; row < 4; row++)
        {
            for (int column = 0; column < 4; column++)
            {
                if (rows[row * 5 + column] == 'X')
                {
                    piece[column, row] = 1;
                }
            }
        }
    }
}
