// Stand-in for the file browser's FileInformation (Assets.Scripts.LevelLoadingProcess): one listed file with
// the label (text and picture) the browser shows for it.
using System.IO;
using UnityEngine;

namespace Assets.Scripts.LevelLoadingProcess
{
    public class FileInformation
    {
        public FileInformation(FileInfo fi, GUIContent gc)
        {
            fi_ = fi;
            gc_ = gc;
        }

        public FileInfo fi_;
        public GUIContent gc_;
    }
}
