/*
 * Deletes a directory tree bottom-up: for each level it clears attributes, deletes files, recurses
 * into subdirectories, then removes the now-empty directory. Every failure is logged as a warning
 * and the walk continues instead of throwing, so a partial delete can leave files behind. A path
 * that does not exist does nothing.
 */
using System;
using System.IO;
using TorneVik.Common;

namespace TorneVik.Client.Services
{
    internal static class FileUtility
    {
        internal static void DeleteDirectory(string targetDir, ILogger logger)
        {
            if (Directory.Exists(targetDir))
            {
                try
                {
                    // Clearing attributes first lets read-only entries be deleted later.
                    File.SetAttributes(targetDir, FileAttributes.Normal);
                }
                catch (Exception ex)
                {
                    logger.Warn("Failed to clear file attributes on " + targetDir + ": " + ex.Message);
                }

                // Both lists are taken before anything is removed. An error while listing is not
                // caught here: for a nested directory it reaches the catch around the recursive
                // call below, and for the top-level one it reaches the caller.
                string[] files = Directory.GetFiles(targetDir);
                string[] dirs = Directory.GetDirectories(targetDir);

                foreach (string file in files)
                {
                    try
                    {
                        File.SetAttributes(file, FileAttributes.Normal);
                    }
                    catch (Exception ex)
                    {
                        logger.Warn("Failed to clear file attributes on " + file + ": " + ex.Message);
                    }


                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        logger.Warn("Failed to delete " + file + ": " + ex.Message);
                    }
                }

                foreach (string dir in dirs)
                {
                    try
                    {
                        DeleteDirectory(dir, logger);
                    }
                    catch (Exception ex)
                    {
                        logger.Warn("Failed to delete directory " + dir + ": " + ex.Message);
                    }
                }

                try
                {
                    // Non-recursive delete, so this fails and only logs if any file or
                    // subdirectory above could not be removed.
                    Directory.Delete(targetDir, false);
                }
                catch (Exception ex)
                {
                    logger.Warn("Failed to delete directory " + targetDir + ": " + ex.Message);
                }
            }
        }
    }
}
