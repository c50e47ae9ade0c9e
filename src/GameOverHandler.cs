/// <summary>
///     Handles the end of a game, raised by <see cref="TetrisGameControl.StopGame"/>.
/// </summary>
public delegate void GameOverHandler(object sender, System.EventArgs e);
