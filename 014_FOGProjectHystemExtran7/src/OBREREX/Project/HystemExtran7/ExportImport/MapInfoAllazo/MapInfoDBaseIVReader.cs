/*
 * Reads rows from a dBase IV style data file whose column layout comes from a separate tab file
 * parsed into a DBaseTableStructure. The constructor loads that layout first, then opens the data
 * file and leaves the stream positioned at the first field of the first row. Each Read call
 * decodes one row field by field into a shared object array, replacing the previous row. The two
 * indexers then read values from that current row by position or by field name.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
	internal class MapInfoDBaseIVReader : IDisposable
	{
		private DBaseTableStructure m_tableStructure;
		private FileStream m_fileStream;
		private BinaryReader m_binaryReader;
		private readonly string m_databasePath;
		private readonly string m_tabPath;
		public int RowCount { get; set; }
		public bool IstInitialisierungFehlgeschlagen { get; private set; }
		private object[] m_dataSet;
		public MapInfoDBaseIVReader(string databasePath, string tabPath)
		{
			m_databasePath = databasePath;
			m_tabPath = tabPath;

			IstInitialisierungFehlgeschlagen = false;
			ReadTableStructure();
			InitializeStreams();
		}

		private void ReadTableStructure()
		{
			if (string.IsNullOrWhiteSpace(m_tabPath) || (!File.Exists( m_tabPath )))
			{
				IstInitialisierungFehlgeschlagen = true;
				throw new FileNotFoundException("Die Datei \"" + m_tabPath + "\" konnte nicht gefunden werden");
			}

			// A parse failure only sets the flag rather than throwing, so callers must check
			// IstInitialisierungFehlgeschlagen after construction.
			try {
				m_tableStructure = new DBaseTableStructure( m_tabPath );
			} catch {
				IstInitialisierungFehlgeschlagen = true;
			}		
		}

		private void InitializeStreams()
		{
			// FileShare.ReadWrite lets the file be opened while another process still has it open
			// for writing.
			m_fileStream = new FileStream(m_databasePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			m_binaryReader = new BinaryReader(m_fileStream, Encoding.GetEncoding("iso-8859-1"));
			ReadHeader();
		}

		private void ReadHeader()
		{
			//Seek to position 4 to read rowCount
			m_fileStream.Seek(4, SeekOrigin.Begin);
			RowCount = BitConverter.ToInt32( m_binaryReader.ReadBytes(4), 0 );

			//Read the position after the header
			var headerLength = BitConverter.ToInt16( m_binaryReader.ReadBytes( 2 ), 0 );
			// Seeking to headerLength + 1 skips the header and the first row's one-byte record
			// flag, so reading starts at the first field. For example, a header length of 161 puts
			// the first field at byte 162.
			m_fileStream.Seek( headerLength + 1, SeekOrigin.Begin );
		}


		public bool Read()
		{
			if (Eof)
			{
				return false;
			}

			// A new array is made for every row, so values a caller took from an earlier row are
			// not overwritten.
			m_dataSet = new object[m_tableStructure.Length];

			for (int i = 0; i < m_tableStructure.Length; i++)
			{
				if (m_tableStructure[i].T == typeof(string))
				{
					m_dataSet[i] = ReadString(m_tableStructure[i].Length);
				}
				else if (m_tableStructure[i].T == typeof(Double))
				{
					m_dataSet[i] = ReadDouble(m_tableStructure[i].Length, m_tableStructure[i].Decimals);
				}
				else if (m_tableStructure[i].T == typeof(Int16))
				{
					// Short, integer and date fields consume a fixed 2 or 4 bytes regardless of
					// the length declared for the field.
					m_dataSet[i] = ReadShort();
				}
				else if (m_tableStructure[i].T == typeof(DateTime))
				{
					m_dataSet[i] = ReadDate();
				}
				else if (m_tableStructure[i].T == typeof(Int32))
				{
					m_dataSet[i] = ReadInteger();
				}
				else
				{
					// Fields of any other type are returned as the raw bytes of their declared
					// length.
					m_dataSet[i] = m_binaryReader.ReadBytes(m_tableStructure[i].Length);
				}
			}

			// This consumes the byte after the row, which is the next row's record flag, so the
			// next Read starts on a field.
			m_binaryReader.ReadByte();

			return true;
		}

		/// <summary>
		/// With ISO-8859-1 every byte is one char, so PeekChar returns -1 only once the stream has
		/// no bytes left.
		/// </summary>
		public bool Eof => m_binaryReader.PeekChar() == -1;

		private string ReadString(int length)
		{
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < length; i++)
			{
				sb.Append(m_binaryReader.ReadChar());
			}

			// Fields are padded with spaces or NULs; both are removed, so an all-blank field
			// becomes an empty string.
			return sb.ToString().Replace("\0", "").Trim(' ');
		}

		private double ReadDouble(int length, int decimals)
		{
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < length; i++)
			{
				sb.Append(m_binaryReader.ReadChar());
			}

			// A blank numeric field, dBase's null, reads as 0, which the importers take as a
			// missing coordinate; invariant culture keeps the decimal point independent of the
			// machine locale.
			string text = sb.ToString().Replace("\0","").Trim(' ');
			return text.Length == 0 ? 0 : Convert.ToDouble(text, CultureInfo.InvariantCulture);
		}

		private short ReadShort()
		{
			return BitConverter.ToInt16(m_binaryReader.ReadBytes(2), 0);
		}

		private int ReadInteger()
		{
			return BitConverter.ToInt32(m_binaryReader.ReadBytes(4), 0);
		}

		private DateTime? ReadDate()
		{
			byte[] data = m_binaryReader.ReadBytes(4);
			int year = BitConverter.ToInt16(data.Take(2).ToArray(), 0);
			int month = data[2];
			int day = data[3];


			// The date is parsed with the current culture. Bytes giving year 2020, month 3 and day
			// 7 form "2020-3-7", while an invalid date such as month 0 yields null.
			if (DateTime.TryParse($"{year}-{month}-{day}", out DateTime result))
			{
				return result;
			}

			
			return null;
		}

		public object this[int index]
		{
			get
			{
				if (index > -1 && (index < m_dataSet.Length))
				{
					return m_dataSet[index];						
				}

				throw new IndexOutOfRangeException("Der Index ist außerhalb des Array-Bereiches");
			}
		}

		public object this[string fieldname]
		{
			get
			{
				int index = GetIndexFromFieldname(fieldname);
				if (index > -1)
				{
					return this[index];
				}

				throw new IndexOutOfRangeException("Der Index ist außerhalb des Array-Bereiches");
			}
		}

		private int GetIndexFromFieldname(string fieldname)
		{
			// The name comparison is case-sensitive and returns the first match. An unknown name
			// gives -1, which makes the indexer throw.
			for (int i = 0; i < m_tableStructure.Length; i++)
			{
				if (m_tableStructure[i].Name == fieldname)
				{
					return i;
				}
			}
			return -1;
		}

		public void Dispose()
		{
			m_binaryReader.Close();
			m_fileStream.Close();
		}
	}
}
