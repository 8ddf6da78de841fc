// Stand-in for SkiaSharp.Views.Forms, which no registry reachable here serves: the canvas paints on a real SkiaSharp raster surface.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }

    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>what the canvas last painted, for the host to show</summary>
        public SKImage LastImage { get; private set; }

        /// <summary>paints at once, at the size requested for this view or its nearest ancestor, else the size of the screen</summary>
        public void InvalidateSurface()
        {
            Size size = Device.ScreenSize;
            for (Element element = this; element != null; element = element.Parent)
            {
                if (element is VisualElement visual && visual.WidthRequest > 0 && visual.HeightRequest > 0)
                {
                    size = new Size(visual.WidthRequest, visual.HeightRequest);
                    break;
                }
            }
            var info = new SKImageInfo((int)size.Width, (int)size.Height);
            using (SKSurface surface = SKSurface.Create(info))
            {
                PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
                LastImage?.Dispose();
                LastImage = surface.Snapshot();
            }
        }
    }
}
