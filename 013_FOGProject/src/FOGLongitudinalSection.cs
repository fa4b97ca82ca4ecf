/*
 * Models one longitudinal section of a project as an editable record with change tracking: each
 * setter sets the updated flag only when the new value differs, and IsModified folds the added,
 * updated and deleted flags together. The section's path is stored as a single string in Content;
 * SectionContent converts between that string and lists of manholes and pipes, ordered manhole,
 * pipe, manhole and so on, through the project's encode and decode methods. Two sections are equal
 * when their names match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project
{
	internal sealed class FOGLongitudinalSection : IFogLongitudinalSection
	{
		private bool	m_isUpdated;
		private int		m_oid;
		private string	m_name;
		private double	m_start;
		private string	m_backgroundSectionGUID;
		private double	m_backgroundStart;
		private double	m_backgroundBase;
		private string	m_content;
		private bool	m_showReferenceHeight;
		private double	m_referenceHeight;

		/// <summary>
		/// Used only to encode and decode the path string in Content.
		/// </summary>
		private readonly IFogProject m_project;

		/// <summary>
		/// A section not stored yet: no OID, and a new GUID as its ID, in the braced upper-case
		/// form of geodatabase GUID fields.
		/// </summary>
		public FOGLongitudinalSection(IFogProject project) 
			: this(-1, Guid.NewGuid().ToString("B").ToUpperInvariant(), project) {}

		/// <summary>
		/// A section read from its row: the row OID and the GUID stored in it. The name and the
		/// other values are set by the reader afterwards.
		/// </summary>
		public FOGLongitudinalSection(int oid, string id, IFogProject project)
		{
			m_project = project;
			m_oid   = oid;
			ID      = id;
			// Both constructors leave IsAdded false, so code that creates a new section sets it
			// itself.
			IsAdded = false;
		}

		#region IFogObject Members

		public bool IsModified
		{
			get { return IsAdded || IsUpdated || IsDeleted; }
		}

		public bool IsUpdated
		{
			// An added or deleted section never reports updated, even after a setter ran, so each
			// section shows one kind of change; the raw flag stays set underneath.
			get { return !IsDeleted && !IsAdded && m_isUpdated; }
			set { m_isUpdated = value; }
		}

		public bool IsAdded { get; set; }

		public bool IsDeleted { get; set; }

		#endregion

		#region IFogLongitudinalSection Members

		public string ID { get; private set; }

		public int OID
		{
			get { return m_oid; }
			set
			{
				if (m_oid != value)
				{
					m_oid = value;
					m_isUpdated = true;
				}
			}
		}

		public string Name
		{
			get { return m_name; }
			set
			{
				if (m_name != value)
				{
					m_name = value;
					m_isUpdated = true;
				}
			}
		}

		public double Start
		{
			get { return m_start; }
			set
			{
				if (m_start != value)
				{
					m_start = value;
					m_isUpdated = true;
				}
			}
		}

		public string BackgroundSectionID
		{
			get { return m_backgroundSectionGUID; }
			set
			{
				if (m_backgroundSectionGUID != value)
				{
					m_backgroundSectionGUID = value;
					m_isUpdated = true;
				}
			}
		}

		public double BackgroundStart
		{
			get { return m_backgroundStart; }
			set
			{
				if (m_backgroundStart != value)
				{
					m_backgroundStart = value;
					m_isUpdated = true;
				}
			}
		}

		public double BackgroundBase
		{
			get { return m_backgroundBase; }
			set
			{
				if (m_backgroundBase != value)
				{
					m_backgroundBase = value;
					m_isUpdated = true;
				}
			}
		}

		public string Content
		{
			get { return m_content; }
			set
			{
				if (m_content != value)
				{
					m_content = value;
					m_isUpdated = true;
				}
			}
		}

		public bool ShowReferenceHeight
		{
			get { return m_showReferenceHeight; }
			set
			{
				if (m_showReferenceHeight != value)
				{
					m_showReferenceHeight = value;
					m_isUpdated = true;
				}
			}
		}

		public double ReferenceHeight
		{
			get { return m_referenceHeight; }
			set
			{
				if (m_referenceHeight != value)
				{
					m_referenceHeight = value;
					m_isUpdated = true;
				}
			}
		}

		public IFOGLongitudinalSectionContent SectionContent
		{
			// Decodes Content on every read and returns a fresh object, so editing its lists
			// changes nothing until the object is assigned back.
			get { return ConvertToSectionObject(m_content); }
			set
			{
				// Comparison is on the encoded string, so assigning content that encodes the same
				// leaves the section unmarked.
				string sectionString = ConvertToString(value);
				if (m_content != sectionString)
				{
					m_content = sectionString;
					m_isUpdated = true;
				}
			}
		}

		#endregion

		/// <summary>
		/// Interleaves the lists: manholes A, B, C with pipes p1, p2 give A, p1, B, p2, C. With
		/// fewer than two manholes the empty list is encoded; if Pipes is too short, the exception
		/// is swallowed and the items collected so far are encoded.
		/// </summary>
		private string ConvertToString(IFOGLongitudinalSectionContent content)
		{
			List<string> strList = new List<string>();
			try
			{
				if (content != null && content.Manholes.Count > 1)
				{
					for (int i = 0; i < content.Manholes.Count - 1; i++)
					{
						strList.Add(content.Manholes[i]);
						strList.Add(content.Pipes[i]);
					}
					strList.Add(content.Manholes[content.Manholes.Count - 1]);
				}
			}
			catch (Exception)
			{
				//Empty;
			}
			return m_project.EncodeLongitudinalSectionPath(strList);
		}

		/// <summary>
		/// Reverses the interleaving: five items give (5-1)/2 = 2 pipes at odd positions and
		/// manholes at 0, 2, 4. With four items, one pipe is read and the fourth item is dropped;
		/// with zero items, pipesCount is 0 and array[0] throws, leaving an empty object.
		/// </summary>
		private IFOGLongitudinalSectionContent ConvertToSectionObject(string str)
		{
			IFOGLongitudinalSectionContent sectObj = new FOGLongitudinalSectionObject();
			try
			{
				if (!string.IsNullOrEmpty(str))
				{
					string[] array = m_project.DecodeLongitidinalSectionPathString(str).ToArray();
					int pipesCount = (array.Length - 1) / 2;
					for (int i = 0; i < pipesCount; i++)
					{
						sectObj.Manholes.Add(array[i*2]);
						sectObj.Pipes.Add(array[i*2+1]);
					}
					sectObj.Manholes.Add(array[pipesCount*2]);
				}
			}
			catch (Exception)
			{
				//Empty
			}
			return sectObj;
		}

		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is IFogLongitudinalSection))
				return false;

			// Only the names are compared; IDs and OIDs play no part.
			return Name == ((IFogLongitudinalSection)obj).Name;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return m_name;
		}
	}

	/// <summary>
	/// Plain holder for a decoded path; both lists start empty.
	/// </summary>
	internal class FOGLongitudinalSectionObject : IFOGLongitudinalSectionContent
	{
		public FOGLongitudinalSectionObject()
		{
			Manholes = new List<string>();
			Pipes    = new List<string>();
		}
		public IList<string> Manholes { get; set; }
		public IList<string> Pipes { get; set; }
	}
}
