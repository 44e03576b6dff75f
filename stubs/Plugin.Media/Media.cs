// Stand-in for Xam.Plugin.Media (not served here): no camera or gallery; taking or picking a photo hands back the file named by CrossMedia.PictureFile (none: null, as when the user cancels).
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Medium }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
    }

    public class StoreCameraMediaOptions : PickMediaOptions
    {
        public int? MaxWidthHeight { get; set; }
        public string Directory { get; set; }
        public string Name { get; set; }
        public bool SaveToAlbum { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path) { Path = path; }
        public string Path { get; }
        public Stream GetStream() => File.OpenRead(Path);
        public void Dispose() { }
    }
}

namespace Plugin.Media
{
    public class CrossMedia
    {
        // Set by the host: the picture the "camera" or "gallery" returns.
        public static string PictureFile;
        public static CrossMedia Current { get; } = new CrossMedia();

        public bool IsTakePhotoSupported => true;
        public bool IsCameraAvailable => true;
        public bool IsPickPhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => PickPhotoAsync(options);
        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) =>
            Task.FromResult(PictureFile != null && File.Exists(PictureFile) ? new MediaFile(PictureFile) : null);
    }
}
