/*
 * Holds static logging state: the log file path, and a flag that EnsureLogFile sets once the log
 * file exists on disk.
 */
namespace App.Config
{
	using System;
	using System.IO;
	using System.Text;
	
	
	public class Logger
	{
		
		private static bool isLogReady = false;
		
		private static string logText1 = Localization2.ResourceStrings.LogText1();
		
		private static string logText2 = Localization2.ResourceStrings.LogText2();
		
		private static bool isForced = false;
		
		private static string defaultText = Localization2.ResourceStrings.CachedText004();
		
		private static string logFilePath;
		
		private static StringBuilder buffer;
		
		private static string pendingText;
		
		public static string GetLogFilePath()
		{
			return Logger.logFilePath;
		}
		
		public static void SetLogFilePath(string path)
		{
			Logger.logFilePath = path;
		}
		
		public static void EnsureLogFile()
		{
			// Replaces any path given to SetLogFilePath with the resolved template, then creates
			// the directory and an empty file if they are missing. isLogReady becomes true only if
			// the file exists afterwards.
			Logger.logFilePath = PathMacros.ResolvePathMacros(Localization2.ResourceStrings.LogFilePathTemplate());
			FileInfo fileInfo = new FileInfo(Logger.logFilePath);
			if (fileInfo == null)
			{
				return;
			}
			if (!fileInfo.Directory.Exists)
			{
				Directory.CreateDirectory(fileInfo.Directory.FullName);
			}
			if (Directory.Exists(fileInfo.Directory.FullName))
			{
				if (!File.Exists(fileInfo.FullName))
				{
					// Close releases the stream that File.Create returns, so the file is not left
					// open.
					File.Create(fileInfo.FullName).Close();
				}
				if (File.Exists(fileInfo.FullName))
				{
					Logger.isLogReady = true;
				}
			}
		}
		
		private static StreamWriter CreateWriter()
		{
			// File.OpenWrite opens an existing file for writing at its start and does not truncate
			// it.
			return new StreamWriter(File.OpenWrite(Logger.logFilePath));
		}
		
		[Obsolete("Use TFlex.Log.ForceWrite(...)")]
		public static void WriteForced(string message)
		{
		}
		
		public static void WriteMessage(string message)
		{
		}
		
		public static void Reset()
		{
		}
	}
}
