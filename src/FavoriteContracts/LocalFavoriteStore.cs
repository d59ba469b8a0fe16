/*
 * Keeps a file backup of a request's current favorites under AppPaths.I, in a folder named after
 * the request. Select restores any leftover backup, then copies the current file to the backup.
 * Unselect copies the backup over the current file and removes the backup. Delete archives the
 * backup as a timestamped copy in a compare folder, then removes it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using A;
using App.Text;


namespace FavoriteContracts
{
	public class LocalFavoriteStore : IFavoriteStateWriter
	{
		public void Delete(SyncRequest context)
		{
			if (context == null)
				throw new ArgumentNullException(StringPool.GetLazyString53());

			var backupPath = Path.Combine(AppPaths.I, context.GetName, StringPool.GetLazyString105());

			UpdateBackupFile(context.GetName, backupPath);
			DeleteFile(backupPath);
		}

		public void Select(SyncRequest context)
		{
			if (context == null)
				throw new ArgumentNullException(StringPool.GetLazyString53());

			var currentPath = Path.Combine(AppPaths.I, context.GetName, StringPool.GetLazyString47());
			var backupPath = Path.Combine(AppPaths.I, context.GetName, StringPool.GetLazyString105());
			// Restoring first means a backup left by an interrupted run is put back, rather than
			// being overwritten by the copy below.
			RollbackBackupFile(currentPath, backupPath);

			CreateBackupFile(currentPath, backupPath);
		}

		public void Unselect(SyncRequest context)
		{
			if (context == null)
				throw new ArgumentNullException(StringPool.GetLazyString53());

			var currentPath = Path.Combine(AppPaths.I, context.GetName, StringPool.GetLazyString47());
			var backupPath = Path.Combine(AppPaths.I, context.GetName, StringPool.GetLazyString105());
			RollbackBackupFile(currentPath, backupPath);
		}

		private static void CreateBackupFile(string currentPath, string backupPath)
		{
			// When there is no current file, no backup is taken, so a later rollback leaves the
			// current path untouched.
			if (!File.Exists(currentPath))
				return;

			CreateFolderForFile(backupPath);
			File.Copy(currentPath, backupPath, true);
		}

		private static void RollbackBackupFile(string currentPath, string backupPath)
		{
			if (!File.Exists(backupPath))
				return;

			CreateFolderForFile(currentPath);
			File.Copy(backupPath, currentPath, true);
			// The backup is removed after copying, so a second rollback does nothing.
			DeleteFile(backupPath);
		}

		private static void CreateFolderForFile(string path)
		{
			var folderPath = Path.GetDirectoryName(path);

			if (!string.IsNullOrWhiteSpace(folderPath) && !Directory.Exists(folderPath))
				Directory.CreateDirectory(folderPath);
		}

		private static void UpdateBackupFile(string contextName, string path)
		{
			if (!File.Exists(path))
				return;

			var comparePath = Path.Combine(AppPaths.I, contextName, StringPool.GetLazyString102());

			if (!Directory.Exists(comparePath))
				Directory.CreateDirectory(comparePath);

			// Each archive name includes the current local time, so repeated deletes usually
			// produce separate files; a file with the same name is overwritten.
			var dateTimeNow = DateTime.Now.ToString(StringPool.GetLazyString103());
			var newFileName = string.Format(StringPool.GetLazyString104(), dateTimeNow);

			var backupPath = Path.Combine(comparePath, newFileName);

			File.Copy(path, backupPath, true);
		}

		private static void DeleteFile(string path)
		{
			if (File.Exists(path))
				File.Delete(path);
		}
	}
}
