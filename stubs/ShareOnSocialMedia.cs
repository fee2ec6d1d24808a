// Stand-in for the phone's screen capture and share sheet (no phone here): it writes the screen,
// as the renderer's stand-in prints it, to a file and prints that file's path.
using System.IO;
using UnityEngine;

public class ShareOnSocialMedia : MonoBehaviour
{
    public void shareScreenshot()
    {
        string path = Path.Combine(Application.persistentDataPath, "screenshot.txt");
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(path, Engine.Screen());
        System.Console.WriteLine("Screenshot to share: " + path);
    }
}
