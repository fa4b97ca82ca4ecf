/*
 * Reads float result values from a binary result file, or from a stream given instead of a path.
 * Callers first call PrepareResultsReading, which opens the shared reader, and dispose the
 * returned token to close it; read methods called outside that window return empty arrays. Derived
 * classes supply GetSearchIndexInResultFile, the byte position of the value for an entry and
 * record index, and the read methods seek there and read one float. Records past the last reported
 * time hold the extra columns named in the header's AdditionalTimes, such as Max and Min.
 */
using System;
using System.IO;
using FOG.Common.Properties;

namespace FOG.Project.ExportImport.Results
{
	public abstract class FogResultFileReader
	{
		/// <summary>
		/// Set only between PrepareResultsReading and disposal of its token; null means no reading
		/// is open.
		/// </summary>
		protected BinaryReader m_binaryReader;

		protected FogResultFileReader(string dataPath)
		{
			DataPath = dataPath;
		}

		protected FogResultFileReader(Stream dataStream)
		{
			// Reading then uses this stream instead of a file path.
			DataStreamForTesting = dataStream;
		}

		public string DataPath { get; private set; }
		private Stream DataStreamForTesting { get; set; }

		public IDisposable PrepareResultsReading()
		{
			if (DataStreamForTesting != null)
			{
				return PrepareResultsReadingFromStream();
			}
			else
			{
				return PrepareResultsReadingFromFile();
			}
		}

		private IDisposable PrepareResultsReadingFromFile()
		{
			// Refresh the parrent directory to avoid problems with .net caching
			string path = Path.GetDirectoryName(DataPath);
			if (!File.Exists(DataPath) && System.IO.Directory.Exists(path))
			{
				new DirectoryInfo(path).Refresh();
			}

			// A file still missing after the refresh raises FogResultReadingException with the
			// path in the message.
			if (!File.Exists(DataPath))
			{
				throw new FogResultReadingException(
					string.Format(Resources.CANT_FIND_RESULT_FILE_TEMPLATE, DataPath));
			}

			m_binaryReader = new BinaryReader(File.Open(DataPath, FileMode.Open, FileAccess.Read));
			return new ReaderToken(this);
		}

		private IDisposable PrepareResultsReadingFromStream()
		{
			// Closing this reader on disposal also closes the given stream, so the stream cannot
			// be reused afterwards.
			m_binaryReader = new BinaryReader(DataStreamForTesting);
			return new ReaderToken(this);
		}

		private void StopResultsReading()
		{
			if (m_binaryReader != null)
			{
				m_binaryReader.Close();
				m_binaryReader = null;
			}
		}

		protected abstract long GetSearchIndexInResultFile(FOGBaseResultFileEntry currentEntry, int timeIndex, FogResultsHeader resultsDescription);

		/// <summary>
		/// Returns an [entry, time step] array covering every reported time. It rewinds to the
		/// start, then walks time steps in the outer loop and entries in the inner one, seeking to
		/// each value's position. On a stream that cannot seek, every value is 0.
		/// </summary>
		public float[,] ReadAllTimeValues(FOGBaseResultEntriesCollection headerSelection, FogResultsHeader resultsDescription)
		{
			if (m_binaryReader == null)
			{
				return new float[0, 0];
			}

			if (headerSelection.Count == 0)
			{
				return new float[0, 0];
			}

			float[,] references = new float[headerSelection.Count, resultsDescription.TimesAsSeconds.Count];

			bool seekAvailable = m_binaryReader.BaseStream.CanSeek;

			FOGBaseResultFileEntry[] selectedEntries = new FOGBaseResultFileEntry[headerSelection.Count];

			for (int i = 0; i < headerSelection.Count; ++i)
			{
				selectedEntries[i] = headerSelection.GetEntry(i);
			}

			m_binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

			for (int j = 0; j < resultsDescription.TimesAsSeconds.Count; j++)
			{
				for (int m = 0; m < headerSelection.Count; m++)
				{
					var entry = selectedEntries[m];

					if (seekAvailable)
					{
						long row = GetSearchIndexInResultFile(entry, j, resultsDescription);

						//skip to next time series block
						long gap = row - m_binaryReader.BaseStream.Position;
						// ReadSingle advances 4 bytes, so when the next value directly follows the
						// last one the gap is 0 and no seek happens.
						if (gap != 0)
						{
							m_binaryReader.BaseStream.Seek(gap, SeekOrigin.Current);
						}

						//read next value
						references[m, j] = m_binaryReader.ReadSingle();
					}
					else
					{
						references[m, j] = 0;
					}
				}
			}
			return references;
		}

		/// <summary>
		/// Reads one value per entry at timeIndex, which must be from 0 to the number of reported
		/// times minus one, else InvalidOperationException. It seeks relative to wherever the
		/// stream was left, so no rewind is needed.
		/// </summary>
		public float[] ReadSingleTimeValues(FOGBaseResultEntriesCollection headerSelection, FogResultsHeader resultsDescription, int timeIndex)
		{
			if (m_binaryReader == null)
			{
				return new float[0];
			}

			if (headerSelection.Count == 0)
			{
				return new float[0];
			}

			float[] references = new float[headerSelection.Count];

			for (int i = 0; i < headerSelection.Count; i++)
			{
				references[i] = 0f;
			}

			long timeRecordIndex = timeIndex;

			if (timeRecordIndex < 0)
			{
				throw new InvalidOperationException("Invalid time requested");
			}


			if (timeRecordIndex >= resultsDescription.TimesAsSeconds.Count)
			{
				throw new InvalidOperationException("Invalid time requested");
			}

			for (int m = 0; m < headerSelection.Count; m++)
			{
				var entry = headerSelection.GetEntry(m);

				if (m_binaryReader.BaseStream.CanSeek)
				{
					long row = GetSearchIndexInResultFile(entry, timeIndex, resultsDescription);
					long gap = row - m_binaryReader.BaseStream.Position;
					if (gap != 0)
					{
						m_binaryReader.BaseStream.Seek(gap, SeekOrigin.Current);
					}

					float val = m_binaryReader.ReadSingle();
					references[m] = val;
				}
				else
				{
					references[m] = 0f;
				}


			}
			return references;
		}

		/// <summary>
		/// Reads each entry's stored maximum from the record after the reported times: with 24
		/// times and AdditionalTimes of Max then Min, the record index is 24 + 0 = 24. Throws when
		/// the header has no Max column.
		/// </summary>
		public float[] ReadMaxTimeValues(FOGBaseResultEntriesCollection headerSelection, FogResultsHeader resultsDescription)
		{
			if (m_binaryReader == null)
			{
				return new float[0];
			}

			if (headerSelection.Count == 0)
			{
				return new float[0];
			}
			var retVal = new float[headerSelection.Count];
			int i;
			for (i = 0; i < headerSelection.Count; i++)
			{
				retVal[i] = float.MinValue;
			}
			int maxIndex = GetAdditionalTimeIndex(resultsDescription);
			if (maxIndex < 0)
			{
				throw new InvalidOperationException(Resources.RESULT_FILE_CONTAINS_NO_MAX_VALUE);
			}
			int maxRecordIndex = resultsDescription.TimesAsSeconds.Count + maxIndex;
			for (int m = 0; m < headerSelection.Count; m++)
			{
				var entry = headerSelection.GetEntry(m);

				if (m_binaryReader.BaseStream.CanSeek)
				{
					long row = GetSearchIndexInResultFile(entry, maxRecordIndex, resultsDescription);

					if (m_binaryReader.BaseStream.Position != row)
					{
						m_binaryReader.BaseStream.Seek(row, SeekOrigin.Begin);
					}

					float val = m_binaryReader.ReadSingle();

					retVal[m] = Math.Max(retVal[m], val);
				}
				else
				{
					retVal[m] = 0f;
				}
			}

			for (i = 0; i < headerSelection.Count; i++)
			{
				// Any entry still at float.MinValue, including one whose stored value is exactly
				// that, is returned as 0.
				if (retVal[i] == float.MinValue)
				{
					retVal[i] = 0;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Position of the Max column in AdditionalTimes, or -1; derived classes can map it
		/// differently.
		/// </summary>
		protected virtual int GetAdditionalTimeIndex(FogResultsHeader resultsDescription)
		{
			return resultsDescription.AdditionalTimes.IndexOf(FogResultsHeader.MAX_ADDITIONAL_TIME_COLUMN);
		}

		public bool HasInternalMaxStatistics(FogResultsHeader resultsDescription)
		{
			// Looks up Max directly, not through GetAdditionalTimeIndex, so an override of that
			// method does not change the answer.
			int maxIndex = resultsDescription.AdditionalTimes.IndexOf(FogResultsHeader.MAX_ADDITIONAL_TIME_COLUMN);
			return maxIndex >= 0;
		}
		public bool HasInternalMinStatistics(FogResultsHeader resultsDescription)
		{
			int minIndex = resultsDescription.AdditionalTimes.IndexOf(FogResultsHeader.MIN_ADDITIONAL_TIME_COLUMN);
			return minIndex >= 0;
		}

		/// <summary>
		/// Mirror of ReadMaxTimeValues for the Min column: with 24 times and AdditionalTimes of Max
		/// then Min, the record index is 24 + 1 = 25.
		/// </summary>
		public float[] ReadMinTimeValues(FOGBaseResultEntriesCollection headerSelection, FogResultsHeader resultsDescription)
		{
			if (m_binaryReader == null)
			{
				return new float[0];
			}

			if (headerSelection.Count == 0)
			{
				return new float[0];
			}
			var retVal = new float[headerSelection.Count];
			int i;
			for (i = 0; i < headerSelection.Count; i++)
			{
				retVal[i] = float.MaxValue;
			}
			int minIndex = resultsDescription.AdditionalTimes.IndexOf(FogResultsHeader.MIN_ADDITIONAL_TIME_COLUMN);
			if (minIndex < 0)
			{
				throw new InvalidOperationException(Resources.RESULT_FILE_CONTAINS_NO_MIN_VALUE);
			}
			int minRecordIndex = resultsDescription.TimesAsSeconds.Count + minIndex;
			for (int m = 0; m < headerSelection.Count; m++)
			{
				var entry = headerSelection.GetEntry(m);

				if (m_binaryReader.BaseStream.CanSeek)
				{
					long row = GetSearchIndexInResultFile(entry, minRecordIndex, resultsDescription);

					if (m_binaryReader.BaseStream.Position != row)
					{
						m_binaryReader.BaseStream.Seek(row, SeekOrigin.Begin);
					}

					float val = m_binaryReader.ReadSingle();

					retVal[m] = Math.Min(retVal[m], val);
				}
				else
				{
					retVal[m] = 0f;
				}
			}

			for (i = 0; i < headerSelection.Count; i++)
			{
				// Any entry still at float.MaxValue is returned as 0.
				if (retVal[i] == float.MaxValue)
				{
					retVal[i] = 0;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Returned by PrepareResultsReading; disposing it closes the reader once, and later
		/// Dispose calls do nothing because the reference is cleared.
		/// </summary>
		private class ReaderToken : IDisposable
		{
			private FogResultFileReader m_resultReader;

			public ReaderToken(FogResultFileReader resultReader)
			{
				m_resultReader = resultReader;
			}

			public void Dispose()
			{
				if (m_resultReader != null)
				{
					m_resultReader.StopResultsReading();
					m_resultReader = null;
				}
			}
		}
	}

	/// <summary>
	/// Exception class that is thrown when reading results from the result file fails.
	/// </summary>
	public class FogResultReadingException : Exception
	{
		/// <summary>
		/// Constructor with a message.
		/// </summary>
		/// <param name="message">The exception message.</param>
		public FogResultReadingException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Constructor with inner exception, message.
		/// </summary>
		/// <param name="message">The exception message.</param>
		/// <param name="innerException">The inner exception.</param>
		public FogResultReadingException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
