/*
 * Serializable settings for one dictation type; equality and hash codes use only Id, so two
 * instances with different settings still match in sets and dictionary keys.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System;
	using System.Runtime.Serialization;

	[DataContract]
	public class DictationTypeContract : DictationTypeContractBase
	{
		[DataMember]
		public int? ExpectedTurnaroundMinutes { get; set; }

		[DataMember]
		public bool UseSpeechRecognition { get; set; }

		[DataMember]
		public string SpeechRecognitionContext { get; set; }

		[DataMember]
		public int? ReviewField { get; set; }

		[DataMember]
		public float? Difficulty { get; set; }

		[DataMember]
		public UserFieldContract UserField1 { get; set; }

		[DataMember]
		public UserFieldContract UserField2 { get; set; }

		[DataMember]
		public UserFieldContract UserField3 { get; set; }

		[DataMember]
		public UserFieldContract UserField4 { get; set; }

		[DataMember]
		public UserFieldContract UserField5 { get; set; }

		[DataMember]
		public UserFieldContract UserField6 { get; set; }

		[DataMember]
		public UserFieldContract UserField7 { get; set; }

		[DataMember]
		public UserFieldContract UserField8 { get; set; }

		[DataMember]
		public UserFieldContract UserField9 { get; set; }

		[DataMember]
		public UserFieldContract UserField10 { get; set; }

		#region Overrides

		public override bool Equals(Object obj)
		{
			if (null == obj)
			{
				return false;
			}
			// An object of an unrelated type becomes null here and compares unequal instead of
			// throwing.
			DictationTypeContract type = obj as DictationTypeContract;
			if (null == type)
			{
				return false;
			}
			// Only Id is compared: two types with Id 7 but different Difficulty values are equal.
			if (type.Id == this.Id)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Returning Id keeps the hash consistent with Equals, since equal Ids give equal
			// hashes.
			return Id;
		}

		#endregion
	}
}
