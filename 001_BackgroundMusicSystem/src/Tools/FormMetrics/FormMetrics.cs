/*
 * Saves and restores a form's location and size as JSON, in one file per form named after
 * Form.Name, inside a LayoutSettings folder under the common application data folder.
 * ReturnScreenMetrics loads the file and applies it to the form. SaveScreenMetrics writes the
 * current values and is meant to run when the form closes. Any failure to find, read or parse the
 * file is logged under the "Form Settings" logger and treated as having no saved layout, so the
 * form keeps its designer position.
 */
#region " Imports "
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BackgroundMusicSystem.Database;
using BackgroundMusicSystem.Tools;
using Infragistics.Win.UltraWinGrid;
using Newtonsoft.Json;
using NLog;
#endregion

namespace BackgroundMusicSystem.Tools.FormMetrics;

sealed class FormMetrics {
	/// <summary>
	/// Version-named subfolder used by both save and load; changing it leaves existing layout files
	/// unread.
	/// </summary>
	const string AppFolder = "BMS 8.0";

	/// <summary>
	/// Call this routine to provide a form with position and size data.
	/// </summary>
	/// <param name="form"></param>
	/// <returns></returns>
	public static ScreenMetric ReturnScreenMetrics(Form form)
	{
		var frmMetrics = Load_Form_Layout(form);
		// If there is no file or it cannot be read, the form is left untouched.
		if (frmMetrics == null)
			return null;
		form.Location = frmMetrics.FormLocation;
		form.Size = frmMetrics.FormSize;
		return frmMetrics;
	}
	/// <summary>
	/// Call this routine from the FORM's Form_Closing routine to save the form's height and width.
	/// </summary>
	/// <param name="form"></param>
	public static void SaveScreenMetrics(Form form)
	{
		Save_Form_Layout(form);
	}
	  /// <summary>
	  /// Stores the form metrics in a file for later rerterieval
	  /// </summary>
	  /// <param name="form"></param>
	private static void Save_Form_Layout(Form form)
	{
		if (form == null)
			return;

		var Logger = LogManager.GetLogger("Form Settings");

		// Load_Form_Layout builds the same path, and the two must stay identical or saved layouts
		// are never found.
		var directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galmedex Systems Limited", AppFolder, "LayoutSettings");

		// Forms that share a Name share one file; for example, a form named frmMain uses
		// frmMain_metric.config.
		var filename = form.Name + "_metric.config";

		var fullname = Path.Combine(directory, filename);
		Logger.Debug("Saving form metrics to " + fullname);


		// If the directory cannot be created, the error is logged and the save stops.
		if (!Directory.Exists(directory))
		{
			try
			{
				Directory.CreateDirectory(directory);
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "Could not create directory " + directory);
				return;
			}
		}

		var LayoutData = new ScreenMetric();
		LayoutData.FormLocation = form.Location;
		LayoutData.FormSize = form.Size;

		StreamWriter writer;
		try
		{
			// Passing false overwrites any earlier file instead of appending to it.
			writer = new StreamWriter(fullname, false);
		}
		catch (Exception ex)
		{
			Logger.Error(ex, "Could not create file " + fullname);
			return;
		}

		try
		{
			writer.Write(JsonConvert.SerializeObject(LayoutData));
		}
		catch (Exception ex)
		{
			Logger.Error(ex, "Could not write settings to file " + fullname);
		}
		finally
		{
			// Close runs even when serialising or writing throws, so the file handle is released.
			writer.Close();
			writer.Dispose();
		}
	}

	/// <summary>
	/// Reads the form metrics from a file
	/// </summary>
	/// <param name="form"></param>
	/// <returns></returns>
	private static ScreenMetric Load_Form_Layout(Form form)
	{
		var Logger = LogManager.GetLogger("Form Settings");

		var directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galmedex Systems Limited", AppFolder, "LayoutSettings");

		var filename = form.Name + "_metric.config";

		var fullname = Path.Combine(directory, filename);
		Logger.Debug("Loading form metrics from " + fullname);

		// A missing file is the normal case before the first save, so it returns null without
		// logging an error.
		if (!File.Exists(fullname))
		{
			return null;
		}

		StreamReader reader;
		string fileData;

		try
		{
			reader = new StreamReader(fullname);
		}
		catch (Exception ex)
		{
			Logger.Error(ex, "Could not open file " + fullname);
			return null;
		}

		try
		{
			fileData = reader.ReadToEnd();
		}
		catch (Exception ex)
		{
			Logger.Error(ex, "Could not read file " + fullname);
			return null;
		}
		finally
		{
			// The reader is closed whether or not ReadToEnd succeeded.
			reader.Close();
			reader.Dispose();
		}

		try
		{
			// A file holding only null or nothing deserialises to null, which ReturnScreenMetrics
			// treats as having no layout.
			return JsonConvert.DeserializeObject<ScreenMetric>(fileData);
		}
		catch (Exception ex)
		{
			Logger.Error(ex, "Could not deserialise form layout settings");
		}

		return null;
	}
}
