/// <summary>
/// Holds no state and does nothing; creating one has no effect.
/// </summary>
internal sealed class ModelStub
{
    public ModelStub()
    {
    }
}
