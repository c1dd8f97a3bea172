// Plain stand-in of FFImageLoading's Android side: an image view and the loader that puts a URL into it (the
// device shows the image's source; no pixels are fetched or decoded).
using System;
using System.Threading.Tasks;
using Android.Content;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();

        public TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null) => new TaskParameter(url);
    }

    public static class TaskParameterExtensions
    {
        public static Task IntoAsync(this TaskParameter parameters, ImageViewAsync imageView)
        {
            if (string.IsNullOrEmpty(parameters.Path))
                return Task.FromException(new ArgumentException("No image to load"));
            Android.Runtime.DeviceHost.Post(() => imageView.SetImageDrawable(new Android.Graphics.Drawables.Drawable { Source = parameters.Path }));
            return Task.CompletedTask;
        }
    }
}

namespace FFImageLoading.Work
{
    public class TaskParameter
    {
        internal TaskParameter(string path) { Path = path; }

        public string Path { get; }
    }
}

namespace FFImageLoading.Views
{
    public class ImageViewAsync : Android.Widget.ImageView
    {
        public ImageViewAsync(Context context) : base(context) { }
    }
}
