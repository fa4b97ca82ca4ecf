/*
 * Copies files into a destination folder as a step-based process whose progress is counted in
 * bytes. In directory mode, Started walks the source tree, creates the matching destination
 * subfolders and collects every file. In list mode, it takes a caller-supplied list and only sums
 * its sizes. Each Stepped call then copies one file and returns its length as the step, -1 once
 * the list is exhausted or -2 on failure. A failure also sets the error flag, so later steps copy
 * nothing. Target paths are built by replacing the source folder prefix with the destination
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project
{
	internal sealed class FogFileCopierProcess : BaseFOGProcess
	{
		/// <summary>
		/// StartProcess result of a copy that was neither aborted (-3) nor failed (-2).
		/// </summary>
		public const int FILECOPIER_OK = -1;

		private const string LOCK_EXTENSION = ".lock";

		private DirectoryInfo m_sourceDir;
		private DirectoryInfo m_destinationDir;

		private readonly List<FileInfo> m_fileList = new List<FileInfo>();
		/// <summary>
		/// Stays -1 until Started finds at least one file, and GetNextFileName treats -1 as no
		/// current file.
		/// </summary>
		private int m_currentFileIndex = -1;
		/// <summary>
		/// Set only by the list constructor; it selects how Started builds the list and how target
		/// paths are derived.
		/// </summary>
		private bool m_copyByFileList;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the FogFileCopierProcess class.
		/// </summary>
		/// <param name="fogConfigurationManager">Configuration manager implementation instance.</param>
		/// <param name="sourceDir">Source directory.</param>
		/// <param name="destinationDir">Destination directory.</param>
		public FogFileCopierProcess(IFogConfigurationManager fogConfigurationManager, DirectoryInfo sourceDir, DirectoryInfo destinationDir) : base(fogConfigurationManager)
		{
			m_sourceDir = sourceDir;
			m_destinationDir = destinationDir;
			if (sourceDir == null)
			{
				throw new FOGException(Resources.FILE_COPY_MISSING_SOURCE_FOLDER);
			}
			if (!sourceDir.Exists)
			{
				throw new FOGException(Resources.FILE_COPY_SOURCE_FOLDER + " '" + sourceDir.FullName + "' " + Resources.DOESNT_EXIST);
			}
			if (destinationDir == null)
			{
				throw new FOGException(Resources.FILE_COPY_MISSING_DESTINATION_FOLDER);
			}
			if (!destinationDir.Exists)
			{
				throw new FOGException(Resources.FILE_COPY_DESTINATION_FOLDER + " '" + destinationDir.FullName + "' " + Resources.DOESNT_EXIST);
			}
		}

		/// <summary>
		/// Initializes a new instance of the FogFileCopierProcess class.
		/// </summary>
		/// <param name="fogConfigurationManager">Configuration manager implementation instance.</param>
		/// <param name="files">File list.</param>
		/// <param name="sourceDir">Source directory.</param>
		/// <param name="destinationDir">Destination directory.</param>
		public FogFileCopierProcess(IFogConfigurationManager fogConfigurationManager, ICollection<FileInfo> files, DirectoryInfo sourceDir, DirectoryInfo destinationDir) : base(fogConfigurationManager)
		{
			m_copyByFileList = true;
			if (files == null)
			{
				throw new FOGException(Resources.FILE_COPY_MISSING_FILE_LIST);
			}
			if (destinationDir == null)
			{
				throw new FOGException(Resources.FILE_COPY_MISSING_DESTINATION_FOLDER);
			}
			if (!destinationDir.Exists)
			{
				throw new FOGException(Resources.FILE_COPY_DESTINATION_FOLDER + " '" + destinationDir.FullName + "' " + Resources.DOESNT_EXIST);
			}
			m_fileList.AddRange(files);
			// The source folder is not validated here and may be null, in which case
			// GetNextTargetFilePath places each file directly in the destination folder by name.
			m_sourceDir = sourceDir;
			m_destinationDir = destinationDir;
		}

		#endregion Constructors

		#region Overrides of BaseFOGProcess

		public override long Started()
		{
			m_progressUI.ScaleFactor = 1024 * 1 ;
			m_progressUI.Message = Resources.CREATING_FILE_LIST;
			if (!m_copyByFileList)
			{
				// Cleared before the walk so that the list holds only the files this walk finds.
				m_fileList.Clear();
				long size = PrepareToCopy(m_sourceDir, m_destinationDir);
				// Zero covers an empty tree and a negative value a failed subfolder creation or an
				// enumeration error; all end the process with -1, and a failure also marks the error
				// so that StartProcess reports it (-2).
				if (size <= 0)
				{
					m_errorOccured = size < 0;
					return -1;
				}
				m_progressUI.CountSteps = size;
			}
			else
			{
				// A zero total ends the run with -1 without setting the error flag, whether the
				// files are empty or their sizes could not be read.
				long size = CalculateTotalSize();
				if (size == 0)
				{
					return -1;
				}
				m_progressUI.CountSteps = size;
			}
			if (m_fileList.Count > 0)
			{
				m_currentFileIndex = 0;
			}
			else
			{
				return -1;
			}
			m_progressUI.Message = Resources.COPYING_FILES;
			// The first file is copied at once, so Started returns that file's length, or -1 or
			// -2, as its own first step.
			return Stepped();
		}

		public override long Stepped()
		{
			long addStep = 0;
			// After an abort or an error no file is copied, and 0 is returned as the step.
			if (!m_aborted && !m_errorOccured)
			{
				// The name is read before CopyNextFile advances the index, so the progress text
				// shows the file about to be copied.
				m_progressUI.CurrentProgressText = GetNextFileName();
				addStep = CopyNextFile();
				if (addStep == -2)
				{
					m_errorOccured = true;
				}
			}
			return addStep;
		}

		#endregion Overrides of BaseFOGProcess

		/// <summary>
		/// Creates each destination subfolder before recursing into it, so target folders exist
		/// before any file is copied; returns the summed byte length, or -1 if any subfolder cannot
		/// be created.
		/// </summary>
		private long PrepareToCopy(DirectoryInfo sourceCurDir, DirectoryInfo destinationCurDir)
		{
			long totalLength = 0;
			try
			{
				// Subfolders are handled before the current folder's files, so the list is filled
				// depth-first. For example, src holding a.txt and sub\b.txt yields b.txt, then
				// a.txt.
				foreach (DirectoryInfo sourceChildDir in sourceCurDir.GetDirectories())
				{
					DirectoryInfo destinationChildDir = CreateNewDir(destinationCurDir, sourceChildDir.Name);
					if (destinationChildDir == null)
					{
						return -1;
					}
					long childLength = PrepareToCopy(sourceChildDir, destinationChildDir);
					if (childLength < 0)
					{
						return -1;
					}
					totalLength += childLength;
				}
				FileInfo[] files = sourceCurDir.GetFiles();
				m_fileList.AddRange(files);
				foreach (FileInfo fi in files)
				{
					totalLength += fi.Length;
				}
				return totalLength;
			}
			catch (Exception exc)
			{
				var e = new FOGException(Resources.COPY_PREPARE_FAILURE, exc, true);
				return -1;
			}
		}

		private DirectoryInfo CreateNewDir(DirectoryInfo curDir, string newDirName)
		{
			try
			{
				// CreateSubdirectory does not fail when the folder already exists, so copying over
				// an existing tree passes this step.
				return curDir.CreateSubdirectory(newDirName);
			}
			catch (Exception exc)
			{
				if (curDir != null && newDirName != null)
				{
					var e = new FOGException(string.Format(Resources.UNABLE_TO_CREATE_FOLDER, curDir.FullName + "\\" + newDirName), exc, true);
				}
				else
				{
					var e = new FOGException(Resources.UNABLE_TO_CREATE_SUBFOLDER, exc, true);
				}
			}
			// A null result makes PrepareToCopy abandon the walk with -1.
			return null;
		}

		private long CalculateTotalSize()
		{
			long totalLength = 0;
			try
			{
				// FileInfo.Length throws for a file that no longer exists, which turns the whole
				// total into 0.
				foreach (FileInfo fi in m_fileList)
				{
					totalLength += fi.Length;
				}
				return totalLength;
			}
			catch (Exception exc)
			{
				var e = new FOGException(Resources.UNKNOWN_ERROR, exc, true);
				return 0;
			}
		}

		/// <returns>Length of the handled file, -1 when all files are copied or -2 on critical error.</returns>
		private long CopyNextFile()
		{
			// The index is captured before it is incremented, so the error messages below name the
			// file that failed.
			int fileIndex = m_currentFileIndex;
			try
			{
				if (m_currentFileIndex >= m_fileList.Count)
				{
					return -1;
				}
				try
				{
					FileInfo file = m_fileList[m_currentFileIndex++];
					// Extension includes the dot, so "data.LOCK" gives ".LOCK" and matches
					// ignoring case. Such files are not copied, but their length still counts as
					// progress.
					if (file.Extension.EndsWith(LOCK_EXTENSION, StringComparison.CurrentCultureIgnoreCase))
					{
						return file.Length;
					}
					// In directory mode this throws FogValidationException for a file outside the
					// source root, which the catch below turns into -2.
					string targetFilePath = GetNextTargetFilePath(file);
					try
					{
						FileSystemContext.Default.CopyFile(file.FullName, targetFilePath);
						return file.Length;
					}
					catch (Exception exc)
					{
						var e = new FOGException(Resources.UNKNOWN_ERROR + " '" + m_fileList[fileIndex] + "'", exc, true);
						return -2;
					}
				}
				catch (FogValidationException exc)
				{
					var e = new FOGException(exc.Message, null, true);
					return -2;
				}
				catch (Exception exc)
				{
					var e = new FOGException(Resources.UNABLE_TO_COPY_FILE + " '" + m_fileList[fileIndex] + "'", exc, true);
					return -2;
				}
			}
			catch (Exception exc)
			{
				var e = new FOGException(Resources.UNKNOWN_ERROR_COPYING_FILES, exc, true);
				return -2;
			}
		}

		private string GetNextTargetFilePath(FileInfo sourceFile)
		{
			if (!m_copyByFileList)
			{
				// Swaps the source root for the destination root. For example, source C:\src and
				// file C:\src\a\b.txt give D:\dst plus \a plus \b.txt, that is D:\dst\a\b.txt.
				string sourceDir = sourceFile.Directory.FullName;
				if (sourceDir.StartsWith(m_sourceDir.FullName))
				{
					sourceDir = m_destinationDir.FullName + sourceDir.Substring(m_sourceDir.FullName.Length);
					sourceDir = sourceDir + "\\" + sourceFile.Name;
					return sourceDir;
				}
				throw new FogValidationException(Resources.WRONG_FILE_NAME + " '" + sourceFile.FullName + "'");
			}
			if (m_sourceDir != null)
			{
				// The prefix is cut by the length of the source path. For example, source C:\src
				// and file C:\src\x\y.txt give D:\dst\x\y.txt.
				return m_destinationDir.FullName + sourceFile.FullName.Substring(m_sourceDir.FullName.Length);
			}
			// Without a source folder, only the file name is kept.
			return Path.Combine(m_destinationDir.FullName, sourceFile.Name);
		}

		private string GetNextFileName()
		{
			// Returns an empty name before Started sets the index and after the last file, when
			// the index equals the list count.
			if (m_currentFileIndex > -1 &&
				m_currentFileIndex < m_fileList.Count)
			{
				return m_fileList[m_currentFileIndex].Name;
			}
			return string.Empty;
		}
	}
}
