/*
 * Holds the settings and current text of one user field of a job as plain get/set properties. No
 * property validates, links or converts anything, so every value a caller assigns is stored
 * unchanged and read back as is.
 */
using UpgradeHelpers.VB6.Activex;

namespace Drabetia.Dictation.Client.Client2
{
	public class clswsiJobUserField : ComponentClassHelper
	{
		enumWsiJobUserFieldType m_enumUserFieldType;
		int m_lngAlphaNumericFieldPosition;
		string m_strAlphaNumericFieldMask = string.Empty;
		int m_lngAlphaNumericFieldMaxLength;
		string m_strFieldPrompt = string.Empty;
		string m_strAlphaNumericFieldValue = string.Empty;
		int m_lngActualFieldPosition;

		/// <summary>
		/// The constructor is internal, so only code in this assembly creates instances. The string
		/// fields start as empty strings rather than null.
		/// </summary>
		internal clswsiJobUserField()
		{
		}

		/// <summary>
		/// The type is stored as the enumeration but exposed as an int. The setter casts any int,
		/// so a number with no named member is kept without error.
		/// </summary>
		public int UserFieldType
		{
			get
			{
				return (int)m_enumUserFieldType;
			}
			set
			{
					m_enumUserFieldType = (enumWsiJobUserFieldType)value;
				}
		}

		public int AlphaNumericFieldPosition
		{
			get
			{
				return m_lngAlphaNumericFieldPosition;
			}
			set
			{
					m_lngAlphaNumericFieldPosition = value;
				}
		}

		public string AlphaNumericFieldMask
		{
			get
			{
				return m_strAlphaNumericFieldMask;
			}
			set
			{
					m_strAlphaNumericFieldMask = value;
				}
		}

		public int AlphaNumericFieldMaxLength
		{
			get
			{
				return m_lngAlphaNumericFieldMaxLength;
			}
			set
			{
					m_lngAlphaNumericFieldMaxLength = value;
				}
		}

		public string FieldPrompt
		{
			get
			{
				return m_strFieldPrompt;
			}
			set
			{
					m_strFieldPrompt = value;
				}
		}

		public string AlphaNumericFieldValue
		{
			get
			{
				return m_strAlphaNumericFieldValue;
			}
			set
			{
					m_strAlphaNumericFieldValue = value;
				}
		}

		/// <summary>
		/// This position is stored apart from AlphaNumericFieldPosition, and nothing here keeps the
		/// two in step.
		/// </summary>
		public int ActualFieldPosition
		{
			get
			{
				return m_lngActualFieldPosition;
			}
			set
			{
					m_lngActualFieldPosition = value;
				}
		}
    }
}
