/*
 * Keeps the state of a typist's current job: a set of named job properties, a flag for changed
 * user field data, and read-through access to a TypistSettings object. Property names are
 * lowercased on both write and read, so "J_JNUMBER" and "j_jnumber" reach the same entry.
 * TypistSettings must be assigned before UserWorkingDirectory or UserId is read, because both
 * dereference it.
 */
using System;
using System.Collections.Specialized;

namespace Drabetia.Dictation.Client.Client2
{
	public class clswsiTypistCurrentJob
	{
		private TypistSettings m_objTypistSettings;
		/// <summary>
		/// Keys are always lowercased property names. The dictionary is created in the constructor
		/// and emptied by JobPropertyClear, never replaced.
		/// </summary>
		private OrderedDictionary m_colJobProperties;
		private bool m_blnChangedUserfieldData;

		public clswsiTypistCurrentJob()
		{
			m_colJobProperties = new OrderedDictionary();
		}

		public TypistSettings TypistSettings
		{
			set
			{
				m_objTypistSettings = value;
			}
		}

		public string UserWorkingDirectory
		{
			get
			{
				return m_objTypistSettings.UserWorkingDirectory;
			}
		}
		public string UserId
		{
			get
			{
				return Convert.ToString(m_objTypistSettings.UserId);
			}
		}

		public string JobNumber
		{
			get
			{
				string strPropertyName = "J_JNUMBER";
				// For an unset job number, GetJobproperty yields null and Convert.ToString turns
				// that into an empty string.
				return Convert.ToString(GetJobproperty(strPropertyName));
			}
		}

		/// <summary>
		/// For a name that was never set, OrderedDictionary's key indexer returns null. The catch
		/// covers a null PropertyName, whose ToLower throws, and returns "" in that case.
		/// </summary>
		public object GetJobproperty(string PropertyName)
		{
			try
			{
				return m_colJobProperties[PropertyName.ToLower()];
			}
			catch (Exception e)
			{
                return "";
            }			
		}

		/// <summary>
		/// An existing key is overwritten in place and keeps its position; a new key is appended at
		/// the end.
		/// </summary>
		public void SetJobproperty(string PropertyName, object value)
		{
			if (m_colJobProperties.Contains(PropertyName.ToLower()))
			{
				m_colJobProperties[PropertyName.ToLower()] = value;
			}
			else
			{
				m_colJobProperties.Add(PropertyName.ToLower(), value);
			}
		}

		public int JobPropertyCount
		{
			get
			{
				return m_colJobProperties.Count;
			}
		}

		public bool ChangedUserfieldData
		{
			get
			{
				return m_blnChangedUserfieldData;
			}
			set
			{
				if (m_blnChangedUserfieldData != value)
				{
					m_blnChangedUserfieldData = value;
				}
			}
		}

		/// <summary>
		/// Removes the first entry once per entry counted at the start, so the dictionary ends
		/// empty. With 3 entries, RemoveAt(0) runs three times.
		/// </summary>
		public void JobPropertyClear()
		{
            if (m_colJobProperties == null) { return; }
			int count = m_colJobProperties.Count;
			for (int k = 1; k <= count; k++)
			{
				m_colJobProperties.RemoveAt(0);
			}
		}
	}
}
