// Stand-in for the SimpleDiskUtils plugin (SimpleDiskUtils): free space on the drive holding the game's
// persistent data, in megabytes.
using System.IO;
using UnityEngine;

namespace SimpleDiskUtils
{
    public static class DiskUtils
    {
        public static int CheckAvailableSpace()
        {
            string path = Path.GetFullPath(Application.persistentDataPath);
            return (int)(new DriveInfo(path).AvailableFreeSpace / (1024 * 1024));
        }
    }
}
