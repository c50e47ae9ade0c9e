using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
///     Holds the seven block images, one a shape, read from the embedded resources.
/// </summary>
public sealed partial class ImageComponent
{
    private void InitializeComponent()
    {
        this.components = new Container();
        this.imageList = new ImageList(this.components);
        this.imageList.ColorDepth = ColorDepth.Depth32Bit;
        this.imageList.ImageSize = new Size(16, 16);
        ImageLoader loader = new ImageLoader();
        for (int index = 0; index < 7; index++)
        {
            this.imageList.Images.Add(loader.LoadResourceImage("block" + index + ".png"));
        }
    }

    /// <summary>
    ///     Returns the image of shape index; callers clone it.
    /// </summary>
    internal Image GetImage(int index)
    {
        return imageList.Images[index];
    }
}
