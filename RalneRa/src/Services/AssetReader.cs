/*
 * Reads a file bundled in the Android app's assets, given its path relative to the assets root,
 * and returns its whole text.
 */
using System.IO;
using Android.App;
using Android.Content;
using Plugin.CurrentActivity;

namespace RalneRa.Services
{
    public class AssetReader
    {
        public static string ReadAssetFile(string relativePath)
        {
            using (var sr = new StreamReader(Application.Context.Assets.Open(relativePath)))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
