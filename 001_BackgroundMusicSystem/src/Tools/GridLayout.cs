/*
 * Saves an iGrid's layout text to a .xml file in the machine-wide common application data folder
 * and reads it back. The file name joins the parent form's name and the grid's name, so both must
 * be set and stay the same for Save and Load to reach the same file. Errors in creating the
 * folder, opening, writing or reading the file are logged and swallowed, and neither method
 * reports whether it succeeded.
 */
using System;
using System.IO;
using System.Windows.Forms;

using NLog;

using EvteRio.Windows.iGridLib;

namespace BackgroundMusicSystem.Tools
{
    internal sealed class GridLayout
    {
        private const string AppFolder = "BMS 8.0";

        /// <summary>
        ///     <para>Save the grid layout (columns position etc) for the current form</para>
        ///     <para>The file is saved in the [All Users]\Application settings\Galmedex Systems Limited\AppFolder\LayoutSettings\ directory</para>
        /// </summary>
        /// <param name="grid">
        ///     <see cref="EvteRio.Windows.iGridLib.iGrid" />
        /// </param>
        public static void Save_Grid_Settings(iGrid grid)
        {
            // A grid not yet placed on a form has no form name to build the file name from, so
            // nothing is saved.
            Form thisParentForm = grid.FindForm();
            if (thisParentForm == null)
                return;
            
            Logger logger = LogManager.GetLogger("Grid Settings");

            // Load_Grid_Settings builds the same folder path; change both together.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galmedex Systems Limited",
                AppFolder, "LayoutSettings");
            // A form named MainForm holding a grid named Tracks gives MainFormTracks.xml.
            string fileName = thisParentForm.Name + grid.Name + ".xml";
            if (!Directory.Exists(folder))
            {
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch (Exception ex)
                {
                    logger.Error(ex, "Could not create settings directory");
                    return;
                }
            }

            StreamWriter sw;

            try
            {
                // Passing false overwrites any earlier layout file instead of appending to it.
                sw = new StreamWriter(Path.Combine(folder, fileName), false);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return;
            }

            try
            {
                sw.Write(grid.LayoutObject.Text);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Could not write grid settings to the file");
            }
            finally
            {
                // Once the writer exists, it is closed on every path, which releases the file even
                // if writing fails.
                sw.Close();
                sw.Dispose();
            }
        }

        /// <summary>
        ///     <para>Load the grid layout (columns position etc) for the current form</para>
        ///     <para>The file is loaded from the [All Users]\Application settings\Galmedex Systems Limited\AppFolder\LayoutSettings\ directory</para>
        /// </summary>
        /// <param name="grid">
        ///     <see cref="EvteRio.Windows.iGridLib.iGrid" />
        /// </param>
        public static void Load_Grid_Settings(iGrid grid)
        {
            // As in saving, no parent form means no file name, so the load is skipped.
            Form thisParentForm = grid.FindForm();
            if (thisParentForm == null)
                return;

            Logger logger = LogManager.GetLogger("Grid Settings");

            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galmedex Systems Limited",
                AppFolder, "LayoutSettings");
            string fileName = thisParentForm.Name + grid.Name + ".xml";
            // With no saved file, the grid keeps its current layout.
            if (!File.Exists(Path.Combine(folder, fileName)))
            {
                return;
            }

            StreamReader sr;
            try
            {
                sr = new StreamReader(Path.Combine(folder, fileName));
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return;
            }

            try
            {
                // The whole file text is handed to the grid as its layout, with no check of its
                // content first.
                grid.LayoutObject.Text = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                sr.Close();
                sr.Dispose();
            }
        }
    }
}
