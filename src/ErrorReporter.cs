/// <summary>
/// Reports the exceptions that the game control catches; the game goes on.
/// </summary>
internal sealed class ErrorReporter
{
    public ErrorReporter()
    {
    }

    internal static void Report(TetrisGameControl control, System.Exception ex)
    {
        System.Console.Error.WriteLine(ex);
    }
}
