/// <summary>
/// Reports the exceptions that the game control catches; the game goes on.
/// </summary>
internal sealed class ControllerStub
{
    public ControllerStub()
    {
    }

    internal static void bl(TetrisGameControl control, System.Exception ex)
    {
        System.Console.Error.WriteLine(ex);
    }
}
