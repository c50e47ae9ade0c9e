/// <summary>
///     Stand-in for the resolver of the strings that the code keeps hidden (control names,
///     resource keys, font names, header texts, the level format). They stay hidden: every id
///     resolves to an empty string, so those labels show no text and fonts fall back to the
///     default.
/// </summary>
internal static class StringResolver
{
    internal static string Resolve(int id)
    {
        return string.Empty;
    }
}
