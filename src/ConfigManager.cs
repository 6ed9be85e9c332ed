using System;
using System.Windows.Media.Imaging;

namespace TransitionCommon
{
    public static class ConfigManager
    {
        /// <summary>
        /// The image at that path; a relative path resolves against the application's resources.
        /// </summary>
        public static object GetIcon(string imagePath)
        {
            return new BitmapImage(new Uri(new Uri("pack://application:,,,/"), imagePath));
        }
    }
}
