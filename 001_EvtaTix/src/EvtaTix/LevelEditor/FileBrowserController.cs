using UnityEngine;
using System.IO;
using System;


namespace EvtaTix.LevelEditor
{
    public class FileBrowserController : SingletonGameObject<FileBrowserController>
    {
        #region Private Fields
        /// <summary>
        /// Texture for showing the files
        /// </summary>
        [SerializeField]
        private Texture2D _file;
        /// <summary>
        /// Texture for showing folders
        /// </summary>
        [SerializeField]
        private Texture2D _folder;
        /// <summary>
        /// Texture for showing the back directory one
        /// </summary>
        [SerializeField]
        private Texture2D _back;
        /// <summary>
        /// Texture for showing drive texture
        /// </summary>
        [SerializeField]
        private Texture2D _drive;

        /// <summary>
        /// Instance for the browser
        /// </summary>
        private FileBrowser _browser;
        /// <summary>
        /// Callback for when the file read is done
        /// </summary>
        private Action<string> _fileReadCallback;
        /// <summary>
        /// Callback for when the file write is done
        /// </summary>
        private Action<bool> _fileSaveCallback;
        /// <summary>
        /// Content that is going to saved out
        /// </summary>
        private string _contentToSave;
        /// <summary>
        /// The output file of the write/save file action
        /// </summary>
        private string _outputFileName;
        /// <summary>
        /// The file browser is for select folder or not
        /// </summary>
        private bool _forFolder;

        #endregion

        #region Public Properties

        public bool IsBrowserOpen
        {
            get;
            private set;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Open the file selection browser
        /// </summary>
        /// <param name="ReadComplete">The callback for read complete</param>
        /// <param name="forFolder">Is this for folder selection</param>
        public void OpenSelectionBrowser(Action<string> ReadComplete, bool forFolder = false)
        {
            _browser = new FileBrowser();
            _browser.fileTexture = _file;
            _browser.directoryTexture = _folder;
            _browser.backTexture = _back;
            _browser.driveTexture = _drive;
            _browser.showSearch = true;
            _browser.searchRecursively = false;
            // This hides Unity .meta files and any name starting with a dot.
            _browser.fileIgnorePattern = @"\.meta$|^\..*";
            _fileReadCallback = ReadComplete;
            _forFolder = forFolder;
            IsBrowserOpen = true;
        }

        /// <summary>
        /// Open the file saving browser
        /// </summary>
        /// <param name="contentToSave">The content that will save out</param>
        /// <param name="fileName">The file name that will save out</param>
        /// <param name="BrowserClose">The callback for browser close</param>
        public void OpenFileSavingBrowser(string contentToSave, string fileName, Action<bool> BrowserClose)
        {
            _browser = new FileBrowser();
            _browser.fileTexture = _file;
            _browser.directoryTexture = _folder;
            _browser.backTexture = _back;
            _browser.driveTexture = _drive;
            _browser.showSearch = true;
            _browser.searchRecursively = false;
            _browser.fileIgnorePattern = @"\.meta$|^\..*";
            // This flag is set only on save, and OnGUI checks it to tell a save from a read.
            _browser.fileSaveLayout = true;
            _contentToSave = contentToSave;
            _outputFileName = fileName;
            _fileSaveCallback = BrowserClose;
            IsBrowserOpen = true;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Callback for the OnGUI
        /// </summary>
        void OnGUI()
        {
            if (_browser != null && IsBrowserOpen)
            {
                if (_browser.draw())
                {
                    // A null outputFile means the browser was cancelled. Only the save path
                    // reports this to its callback; a read callback is never called on cancel.
                    if (_browser.outputFile == null)
                    {
                        if (_browser.fileSaveLayout)
                        {
                            _fileSaveCallback(false);
                        }
                        CloseBrowser();
                    }
                    else
                    {
                       

                        if (!_browser.fileSaveLayout)
                        {
                            if (_forFolder)
                            {
                                string direName = _browser.outputFile.DirectoryName;
                                // Backslashes are turned into forward slashes and a trailing slash
                                // is added, so the folder path can have a file name appended
                                // directly.
                                direName = direName.Replace("\\", "/");
                                direName += "/";
                                _fileReadCallback(direName);
                            }
                            else
                            {
                                string fileContent = ReadFile(_browser.outputFile.FullName);
                                _fileReadCallback(fileContent);
                            }
                          
                        }
                        else
                        {
                            // The file is saved into the browser's current directory under the
                            // name given by the caller, not under a name chosen in the browser.
                            string oFile = _browser.currentDirectory + "/" + _outputFileName;
                            WriteFile(_contentToSave, oFile);
                            // true is passed even though WriteFile can throw. If it throws, this
                            // callback and CloseBrowser are never reached.
                            _fileSaveCallback(true);
                        }
                        CloseBrowser();
                    }
                }
            }
        }

        /// <summary>
        /// Close the File Browser window
        /// </summary>
        public void CloseBrowser()
        {
            IsBrowserOpen = false;
            // _browser is cleared so OnGUI stops drawing it until the next Open call builds a new
            // one.
            _browser = null;
            // The button is looked up by name on every close; if no object has that name, nothing
            // happens.
            if (GameObject.Find("EconomyOpenBtn"))
            {
                GameObject.Find("EconomyOpenBtn").GetComponent<UnityEngine.UI.Button>().enabled = true;
            }
        }

        /// <summary>
        /// Read the file by file name
        /// </summary>
        /// <param name="filePath">The file path</param>
        /// <returns></returns>
        private string ReadFile(string filePath)
        {
            string contents;
            using (StreamReader sr = new StreamReader(filePath))
            {
                contents = sr.ReadToEnd();
            }
            return contents;
        }

        /// <summary>
        /// Write the file out
        /// </summary>
        /// <param name="content">The string need to write out</param>
        /// <param name="filePath">The file path</param>
        private void WriteFile(string content, string filePath)
        {
            Debug.Log("Write => " + filePath);
            if (File.Exists(filePath))
            {
                // Deleting first means the new file never keeps bytes from a longer old file.
                File.Delete(filePath);
            }
            using (StreamWriter sw = new StreamWriter(filePath))
            {
                sw.Write(content);
            }
        }
        #endregion

    }
}
