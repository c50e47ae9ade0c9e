/// <summary>
/// Holds no state and does nothing; creating one has no effect.
/// </summary>
public sealed class ViewModelStub
{
    public ViewModelStub()
    {
    }
}
