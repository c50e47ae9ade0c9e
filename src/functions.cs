using System.IO;
using System.Reflection;

/// <summary>
///     Loads images embedded as resources in the executing assembly.
/// </summary>
public sealed class ImageLoader
{
    public ImageLoader()
    {
    }

    public System.Drawing.Image LoadResourceImage(string name)
    {
        Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
        // The name is appended to a fixed namespace prefix, so it must match the embedded file
        // name, extension included.
        Stream file =
            thisExe.GetManifestResourceStream(
                "WindowsFormsApplication1.Resources." + name);
        System.Drawing.Image img = new System.Drawing.Bitmap(file);

        return img;
    }
}

internal sealed class BoardSettings
{
    public BoardSettings()
    {
    }

    /// <summary>
    ///     The colour themes of the game board.
    /// </summary>
    internal enum ColorTheme
    {
        Standard
    }
}
