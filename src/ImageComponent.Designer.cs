using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
///     A class that represents a Component
/// </summary>
public sealed partial class ImageComponent : Component
{
    private IContainer components;
    internal ImageList imageList;

    public ImageComponent()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
